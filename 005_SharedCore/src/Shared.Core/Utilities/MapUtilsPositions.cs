using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Utilities
{
    public static partial class MapUtils
    {
        public static bool IsBetweenLatLng(double lat, double lng, Position position, float delta = 0.0002F)
        {
            return IsBetweenLatLng(lat, lng, position.Latitude, position.Longitude, delta);
        }

        public static bool IsBetweenLatLng(Position position1, Position position2, float delta = 0.0002F)
        {
            return IsBetweenLatLng(position1.Latitude, position1.Longitude, position2.Latitude, position2.Longitude, delta);
        }
    }
}
