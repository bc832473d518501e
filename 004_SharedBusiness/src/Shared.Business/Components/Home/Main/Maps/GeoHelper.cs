using System;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main.Maps
{
    /// <summary>Bearing and interpolation math of the moving car marker.</summary>
    public static class GeoHelper
    {
        private static double ToRadians(double degrees) => degrees * Math.PI / 180;

        private static double ToDegrees(double radians) => radians * 180 / Math.PI;

        /// <summary>Heading from the first point to the second, in degrees clockwise from north (0..360); 0 when they are the same.</summary>
        public static double ComputeHeading(double fromLat, double fromLng, double toLat, double toLng)
        {
            if (fromLat.Equals(toLat) && fromLng.Equals(toLng))
            {
                return 0;
            }

            var lat1 = ToRadians(fromLat);
            var lat2 = ToRadians(toLat);
            var dLng = ToRadians(toLng - fromLng);
            var heading = ToDegrees(Math.Atan2(Math.Sin(dLng) * Math.Cos(lat2),
                Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLng)));
            return (heading + 360) % 360;
        }

        /// <summary>The signed shortest turn (-180..180) from the current rotation to the heading.</summary>
        public static double GetRotaion(double rotation, double heading)
        {
            var delta = (heading - rotation) % 360;
            if (delta > 180)
            {
                delta -= 360;
            }
            else if (delta < -180)
            {
                delta += 360;
            }

            return delta;
        }

        /// <summary>The rotation at the fraction of the turn, kept within 0..360.</summary>
        public static double ComputeRotation(double fraction, double start, double delta)
        {
            var rotation = start + Math.Min(1, Math.Max(0, fraction)) * delta;
            return (rotation % 360 + 360) % 360;
        }

        /// <summary>Accelerate-decelerate easing of the normalised time.</summary>
        public static double GetInterpolation(double t)
        {
            t = Math.Min(1, Math.Max(0, t));
            return (Math.Cos((t + 1) * Math.PI) / 2) + 0.5;
        }

        public static Position Interpolate(double fraction, Position from, double toLat, double toLng)
        {
            var lat = (toLat - from.Latitude) * fraction + from.Latitude;
            var lngDelta = toLng - from.Longitude;
            if (Math.Abs(lngDelta) > 180)
            {
                lngDelta -= Math.Sign(lngDelta) * 360;
            }

            var lng = lngDelta * fraction + from.Longitude;
            return new Position(lat, lng);
        }
    }
}
