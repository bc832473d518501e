/*
 * Extension helpers over map Positions and Essentials Locations: origin checks, distance in
 * metres, and copying one Location's fix into another.
 */
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models.Extender
{
    public static class PositionExtender
    {
        public static bool IsOrigin(this Position position)
        {
            return Utils.IsOrigin(position.Latitude, position.Longitude);
        }

        public static bool IsOrigin(this Location location)
        {
            // A null Location counts as the origin; Position is a struct and needs no such check.
            return location == null || Utils.IsOrigin(location.Latitude, location.Longitude);
        }

        /// <summary>Distance in metres.</summary>
        public static double CalculateDistance(this Position from, Position to)
        {
            // The Utils result is multiplied by 1000 for metres, so 1.25 becomes 1250.
            return Utils.CalculateDistance(from.Latitude, from.Longitude, to.Latitude, to.Longitude) * 1000;
        }

        /// <summary>Copies the fix of the source into the target.</summary>
        public static void Set(this Location target, Location source)
        {
            // Nothing is copied when either side is null.
            if (target == null || source == null)
            {
                return;
            }

            // Fields are overwritten in place, so the target object stays the same instance for
            // anyone holding it.
            target.Latitude = source.Latitude;
            target.Longitude = source.Longitude;
            target.Timestamp = source.Timestamp;
            target.Altitude = source.Altitude;
            target.Accuracy = source.Accuracy;
            target.VerticalAccuracy = source.VerticalAccuracy;
            target.Speed = source.Speed;
            target.Course = source.Course;
            target.IsFromMockProvider = source.IsFromMockProvider;
        }
    }
}
