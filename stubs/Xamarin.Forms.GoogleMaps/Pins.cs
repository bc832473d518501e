// Stand-in for Xamarin.Forms.GoogleMaps: pins, lines, polygons and their icons.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Xamarin.Forms.GoogleMaps
{
    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }

    public enum MapType
    {
        Street,
        Satellite,
        Hybrid,
        Terrain,
        None
    }

    /// <summary>A pin's icon; nothing is drawn, so it keeps nothing of what it was made from.</summary>
    public sealed class BitmapDescriptor
    {
        internal BitmapDescriptor()
        {
        }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(Color color) => new BitmapDescriptor();

        public static BitmapDescriptor FromStream(Stream stream) => new BitmapDescriptor();

        public static BitmapDescriptor FromView(View view) => new BitmapDescriptor();
    }

    public class Pin
    {
        public PinType Type { get; set; } = PinType.Place;

        public Position Position { get; set; }

        public string Label { get; set; }

        public string Address { get; set; }

        public BitmapDescriptor Icon { get; set; }

        public Point Anchor { get; set; } = new Point(0.5, 1);

        public float Rotation { get; set; }

        public int ZIndex { get; set; }

        public object Tag { get; set; }

        public override string ToString() => $"Pin {Label} at {Position}";
    }

    public class Polyline
    {
        public IList<Position> Positions { get; } = new ObservableCollection<Position>();

        public Color StrokeColor { get; set; } = Color.FromRgb(0, 0, 255);

        public float StrokeWidth { get; set; } = 1f;

        public int ZIndex { get; set; }
    }

    /// <summary>
    /// Empty in this stub, unlike the library's Polygon, which carries positions, stroke and fill
    /// settings.
    /// </summary>
    public class Polygon
    {
    }
}
