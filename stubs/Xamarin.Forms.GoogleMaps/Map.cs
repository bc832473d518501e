// Stand-in for Xamarin.Forms.GoogleMaps: the map view keeps its pins, shapes and camera; the host or a test
// plays the user through SendCameraIdled.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Xamarin.Forms.GoogleMaps
{
    public sealed class UiSettings
    {
        public bool CompassEnabled { get; set; } = true;

        public bool ZoomControlsEnabled { get; set; } = true;
    }

    public sealed class CameraIdledEventArgs : EventArgs
    {
        public CameraIdledEventArgs(CameraPosition position)
        {
            Position = position;
        }

        public CameraPosition Position { get; }
    }

    public sealed class PinClickedEventArgs : EventArgs
    {
        public PinClickedEventArgs(Pin pin)
        {
            Pin = pin;
        }

        public Pin Pin { get; }

        public bool Handled { get; set; }
    }

    public class Map : View
    {
        private const double TileSize = 256;
        private const double DefaultViewWidth = 360;
        private const double DefaultViewHeight = 640;

        public static readonly BindableProperty MapTypeProperty =
            BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Map), default(Thickness));

        public static readonly BindableProperty MyLocationEnabledProperty =
            BindableProperty.Create(nameof(MyLocationEnabled), typeof(bool), typeof(Map), false);

        public static readonly BindableProperty SelectedPinProperty =
            BindableProperty.Create(nameof(SelectedPin), typeof(Pin), typeof(Map), null, BindingMode.TwoWay);

        private CameraUpdate _initialCameraUpdate;
        private bool _cameraMoved;

        public event EventHandler<PinClickedEventArgs> PinClicked;

        public event EventHandler<CameraIdledEventArgs> CameraIdled;

        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public IList<Polyline> Polylines { get; } = new ObservableCollection<Polyline>();

        public IList<Polygon> Polygons { get; } = new ObservableCollection<Polygon>();

        public UiSettings UiSettings { get; } = new UiSettings();

        public MapType MapType
        {
            get => (MapType)GetValue(MapTypeProperty);
            set => SetValue(MapTypeProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public bool MyLocationEnabled
        {
            get => (bool)GetValue(MyLocationEnabledProperty);
            set => SetValue(MyLocationEnabledProperty, value);
        }

        public Pin SelectedPin
        {
            get => (Pin)GetValue(SelectedPinProperty);
            set => SetValue(SelectedPinProperty, value);
        }

        public CameraPosition CameraPosition { get; private set; }

        public CameraUpdate InitialCameraUpdate
        {
            get => _initialCameraUpdate;
            set
            {
                _initialCameraUpdate = value;
                if (!_cameraMoved && value != null)
                {
                    CameraPosition = Resolve(value);
                }
            }
        }

        public void MoveCamera(CameraUpdate cameraUpdate)
        {
            ApplyCamera(cameraUpdate);
        }

        /// <summary>
        /// The duration is ignored and the update applies at once with an already completed task,
        /// whereas the library animates the native map over that time.
        /// </summary>
        public Task AnimateCamera(CameraUpdate cameraUpdate, TimeSpan? duration = null)
        {
            ApplyCamera(cameraUpdate);
            return Task.CompletedTask;
        }

        /// <summary>The user dragged the map until it rests on <paramref name="position"/>.</summary>
        public void SendCameraIdled(CameraPosition position)
        {
            _cameraMoved = true;
            CameraPosition = position ?? throw new ArgumentNullException(nameof(position));
            CameraIdled?.Invoke(this, new CameraIdledEventArgs(position));
        }

        private void ApplyCamera(CameraUpdate cameraUpdate)
        {
            if (cameraUpdate == null) throw new ArgumentNullException(nameof(cameraUpdate));
            var position = Resolve(cameraUpdate);
            _cameraMoved = true;
            CameraPosition = position;
            // The native map reports idle once its camera settles. This stub instead posts
            // CameraIdled to the main thread and drops it if another move has replaced
            // CameraPosition by then.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (ReferenceEquals(CameraPosition, position))
                {
                    CameraIdled?.Invoke(this, new CameraIdledEventArgs(position));
                }
            });
        }

        private CameraPosition Resolve(CameraUpdate update)
        {
            if (update.CameraPosition != null) return update.CameraPosition;
            var bearing = CameraPosition?.Bearing ?? 0;
            if (update.Position.HasValue)
            {
                return new CameraPosition(update.Position.Value, update.Zoom ?? CameraPosition?.Zoom ?? 0, bearing);
            }

            return new CameraPosition(update.Bounds.Center, ZoomToFit(update.Bounds, update.Padding), bearing);
        }

        /// <summary>
        /// The zoom is estimated from WidthRequest and HeightRequest, or 360 by 640 when they are
        /// unset, not from the rendered size the library's native map uses. With no padding, bounds
        /// 360 degrees wide give at most log2(360/256) ≈ 0.49.
        /// </summary>
        private double ZoomToFit(Bounds bounds, int padding)
        {
            var mapPadding = Padding;
            var width = (WidthRequest > 0 ? WidthRequest : DefaultViewWidth) - mapPadding.HorizontalThickness - 2 * padding;
            var height = (HeightRequest > 0 ? HeightRequest : DefaultViewHeight) - mapPadding.VerticalThickness - 2 * padding;
            width = Math.Max(width, 1);
            height = Math.Max(height, 1);
            var lngFraction = Math.Max(bounds.LongitudeDegrees, 1e-9) / 360.0;
            var latFraction = Math.Max(MercatorY(bounds.NorthEast.Latitude) - MercatorY(bounds.SouthWest.Latitude), 1e-9) / (2 * Math.PI);
            var zoomLng = Math.Log(width / TileSize / lngFraction, 2);
            var zoomLat = Math.Log(height / TileSize / latFraction, 2);
            return Math.Max(0, Math.Min(21, Math.Min(zoomLng, zoomLat)));
        }

        private static double MercatorY(double latitude)
        {
            var sin = Math.Sin(latitude * Math.PI / 180);
            return Math.Log((1 + sin) / (1 - sin)) / 2;
        }
    }
}
