/*
 * Computes great-circle distance with the haversine formula on a sphere whose radius, in metres,
 * sets the unit of the result.
 */
using System;

namespace Shared.Core.MapUtils
{
    public static class SphericalUtil
    {
        private const double EarthRadius = 6371009;

        /// <summary>The great-circle distance in metres between two points.</summary>
        public static double ComputeDistanceBetween(double lat1, double lng1, double lat2, double lng2)
        {
            var phi1 = ToRadians(lat1);
            var phi2 = ToRadians(lat2);
            var dPhi = phi2 - phi1;
            var dLambda = ToRadians(lng2 - lng1);
            var a = Math.Sin(dPhi / 2) * Math.Sin(dPhi / 2) + Math.Cos(phi1) * Math.Cos(phi2) * Math.Sin(dLambda / 2) * Math.Sin(dLambda / 2);
            // Min clamps rounding error so Asin never gets a value above 1. Two points one degree
            // of latitude apart give about 111,195 m.
            return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        private static double ToRadians(double degrees) => degrees * Math.PI / 180;
    }
}
