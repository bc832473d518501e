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

    public enum BitmapDescriptorType
    {
        Default,
        Stream,
        View
    }

    public sealed class BitmapDescriptor
    {
        internal BitmapDescriptor(BitmapDescriptorType type)
        {
            Type = type;
        }

        public BitmapDescriptorType Type { get; }

        public Color Color { get; internal set; }

        public Stream Stream { get; internal set; }

        public View View { get; internal set; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(Color color) =>
            new BitmapDescriptor(BitmapDescriptorType.Default) { Color = color };

        public static BitmapDescriptor FromStream(Stream stream) =>
            new BitmapDescriptor(BitmapDescriptorType.Stream) { Stream = stream };

        public static BitmapDescriptor FromView(View view) =>
            new BitmapDescriptor(BitmapDescriptorType.View) { View = view };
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

    public class Polygon
    {
        public IList<Position> Positions { get; } = new ObservableCollection<Position>();
    }
}
