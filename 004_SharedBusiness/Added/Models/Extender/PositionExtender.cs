using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models.Extender
{
    public static class PositionExtender
    {
        public static bool IsOrigin(this Position position)
        {
            return position.Latitude.Equals(0d) || position.Longitude.Equals(0d);
        }

        /// <summary>Distance in metres.</summary>
        public static double CalculateDistance(this Position from, Position to)
        {
            return Location.CalculateDistance(from.Latitude, from.Longitude, to.Latitude, to.Longitude, DistanceUnits.Kilometers) * 1000;
        }
    }
}
