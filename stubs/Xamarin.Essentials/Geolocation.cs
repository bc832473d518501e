// Stand-in for Xamarin.Essentials: locations, the device position and the maps app.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum DistanceUnits
    {
        Kilometers,
        Miles
    }

    public class Location
    {
        private const double EarthRadiusKm = 6371.0;
        private const double KmPerMile = 1.609344;

        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = DateTimeOffset.UtcNow;
        }

        public Location(Location point)
        {
            Latitude = point.Latitude;
            Longitude = point.Longitude;
            Timestamp = point.Timestamp;
            Altitude = point.Altitude;
            Accuracy = point.Accuracy;
            VerticalAccuracy = point.VerticalAccuracy;
            Speed = point.Speed;
            Course = point.Course;
            IsFromMockProvider = point.IsFromMockProvider;
        }

        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
        public double? Accuracy { get; set; }
        public double? VerticalAccuracy { get; set; }
        public double? Speed { get; set; }
        public double? Course { get; set; }
        public bool IsFromMockProvider { get; set; }

        public static double CalculateDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, DistanceUnits units)
        {
            double Rad(double deg) => deg * Math.PI / 180.0;
            var dLat = Rad(latitudeEnd - latitudeStart);
            var dLon = Rad(longitudeEnd - longitudeStart);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                    + Math.Cos(Rad(latitudeStart)) * Math.Cos(Rad(latitudeEnd)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            var km = EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return units == DistanceUnits.Kilometers ? km : km / KmPerMile;
        }

        public static double CalculateDistance(Location locationStart, Location locationEnd, DistanceUnits units) =>
            CalculateDistance(locationStart.Latitude, locationStart.Longitude, locationEnd.Latitude, locationEnd.Longitude, units);

        public override string ToString() =>
            $"Latitude: {Latitude}, Longitude: {Longitude}, Altitude: {Altitude}, Accuracy: {Accuracy}, Speed: {Speed}, Course: {Course}, Timestamp: {Timestamp}";
    }

    public static class Geolocation
    {
        private static Location _location;

        /// <summary>
        /// SetLocation has no Xamarin.Essentials counterpart; both getters return a copy of the
        /// last position set, or null before any, instead of asking the device.
        /// </summary>
        public static void SetLocation(double latitude, double longitude) => _location = new Location(latitude, longitude);

        public static Task<Location> GetLastKnownLocationAsync() =>
            Task.FromResult(_location == null ? null : new Location(_location));

        public static Task<Location> GetLocationAsync() => GetLastKnownLocationAsync();
    }

    public enum NavigationMode
    {
        None,
        Default,
        Bicycling,
        Driving,
        Transit,
        Walking
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        /// <summary>
        /// Nothing opens here and the task is already complete, while Xamarin.Essentials launches
        /// the maps app.
        /// </summary>
        public static Task OpenAsync(Location location, MapLaunchOptions options) => Task.CompletedTask;
    }
}
