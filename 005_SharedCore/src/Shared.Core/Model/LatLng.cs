/*
 * A mutable coordinate pair. Lat and Lng are aliases that read and write the same values as
 * Latitude and Longitude, and ToString joins the two with a comma and no space.
 */
namespace Shared.Core.Model
{
    public class LatLng
    {
        public LatLng()
        {
        }

        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Lat
        {
            get => Latitude;
            set => Latitude = value;
        }

        public double Lng
        {
            get => Longitude;
            set => Longitude = value;
        }

        public override string ToString() => $"{Latitude},{Longitude}";
    }
}
