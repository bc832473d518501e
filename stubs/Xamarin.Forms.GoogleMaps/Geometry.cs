// Stand-in for Xamarin.Forms.GoogleMaps: positions, bounds and camera positions.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Xamarin.Forms.GoogleMaps
{
    public struct Position : IEquatable<Position>
    {
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90.0), 90.0);
            // Longitude is stored as given in this stub, unlike Xamarin.Forms.GoogleMaps, whose
            // Position clamps longitude to -180 to 180 just as it clamps latitude to -90 to 90.
            Longitude = longitude;
        }

        public Position(Position position) : this(position.Latitude, position.Longitude)
        {
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public bool Equals(Position other) => Latitude.Equals(other.Latitude) && Longitude.Equals(other.Longitude);

        public override bool Equals(object obj) => obj is Position other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);

        public static bool operator ==(Position left, Position right) => left.Equals(right);

        public static bool operator !=(Position left, Position right) => !left.Equals(right);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "{0}, {1}", Latitude, Longitude);
    }

    public sealed class Bounds
    {
        public Bounds(Position southWest, Position northEast)
        {
            SouthWest = southWest;
            NorthEast = northEast;
        }

        public Position SouthWest { get; }

        public Position NorthEast { get; }

        public Position Center =>
            new Position((SouthWest.Latitude + NorthEast.Latitude) / 2, (SouthWest.Longitude + NorthEast.Longitude) / 2);

        internal double LongitudeDegrees => NorthEast.Longitude - SouthWest.Longitude;

        public static Bounds FromPositions(IEnumerable<Position> positions)
        {
            if (positions == null) throw new ArgumentNullException(nameof(positions));
            double minLat = double.MaxValue, minLng = double.MaxValue, maxLat = double.MinValue, maxLng = double.MinValue;
            var any = false;
            foreach (var p in positions)
            {
                any = true;
                minLat = Math.Min(minLat, p.Latitude);
                maxLat = Math.Max(maxLat, p.Latitude);
                minLng = Math.Min(minLng, p.Longitude);
                maxLng = Math.Max(maxLng, p.Longitude);
            }

            if (!any) throw new ArgumentException("No positions", nameof(positions));
            return new Bounds(new Position(minLat, minLng), new Position(maxLat, maxLng));
        }
    }

    public sealed class CameraPosition
    {
        public CameraPosition(Position target, double zoom, double bearing = 0)
        {
            Target = target;
            Zoom = zoom;
            Bearing = bearing;
        }

        public Position Target { get; }

        public double Zoom { get; }

        public double Bearing { get; }

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "{0} zoom {1} bearing {2}", Target, Zoom, Bearing);
    }

    public sealed class CameraUpdate
    {
        internal CameraUpdate(CameraPosition cameraPosition)
        {
            CameraPosition = cameraPosition;
        }

        internal CameraUpdate(Bounds bounds, int padding)
        {
            Bounds = bounds;
            Padding = padding;
        }

        internal CameraUpdate(Position position, double zoom)
        {
            Position = position;
            Zoom = zoom;
        }

        internal CameraPosition CameraPosition { get; }

        internal Bounds Bounds { get; }

        internal int Padding { get; }

        internal Position? Position { get; }

        internal double? Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewPositionZoom(Position position, double zoom) => new CameraUpdate(position, zoom);

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(cameraPosition);

        public static CameraUpdate NewBounds(Bounds bounds, int padding) => new CameraUpdate(bounds, padding);
    }
}
