/*
 * Draws and animates pins on a Google map for a Xamarin.Forms app. PinViewModel keeps track of one
 * pin that it adds to or removes from a map, with its icon rendered from a tinted image view.
 * MapView is a Grid around the XMap element: it exposes a bindable initial camera position and
 * zoom, passes pin clicks on to a callback, and builds a MapManager with my-location turned on.
 * PositionConverter lets XAML supply a Position as "lat, lon". MarkerAnimation<T> filters incoming
 * positions, turns the pin toward an accepted one, then slides it there on Device timers,
 * optionally extending a polyline. A shared stop flag and not-moved counter tie its calls
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Config;
using Shared.Connect;
using Shared.Core.Log;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;

using Shared.Business.Resources;
using Shared.Core.Widget;
using Map = Xamarin.Forms.GoogleMaps.Map;

namespace Shared.Business.Components.Home.Main.Maps
{
    public partial class PinViewModel
    {
        public Pin Pin { get; set; }
        public string Source { get; set; }
        public Point Anchor { get; set; }
        public string Label { get; set; }

        /// <summary>
        /// Removes the tracked pin only when there is one and the map holds at least one pin. Pin
        /// is then cleared, so a second call does nothing. If the map's pin list is empty, Pin
        /// keeps its reference.
        /// </summary>
        public void RemoveMarker(Map mapView)
        {
            if (Pin != null && mapView?.Pins != null && mapView.Pins.Count != 0)
            {
                mapView.Pins?.Remove(Pin);
                Pin = null;
            }
        }

        /// <summary>
        /// Vẽ Marker vào vị trí position
        /// </summary>
        public void DrawMarker(Map mapView, Position position)
        {
            // Does nothing when the map is null or MapManager.NotValid rejects the position. Pin
            // is overwritten without removing an earlier pin, so call RemoveMarker first to take
            // the old one off the map.
            if (mapView != null && !MapManager.NotValid(position))
            {
                Pin = new Pin
                {
                    Icon = CreateIcon(Source, TinColor),
                    Type = PinType.Place,
                    Label = Label,
                    Position = position,
                    Anchor = Anchor,
                    ZIndex = 0
                };
                mapView.Pins?.Add(Pin);
            }
        }

        /// <summary>
        /// Same as DrawMarker but uses the smaller icon and no label, and stores the caller's tag
        /// on the pin, where click handlers can read it back.
        /// </summary>
        public void DrawPickupMarker(Map mapView, Position position, object tag)
        {
            if (mapView != null && !MapManager.NotValid(position))
            {
                Pin = new Pin
                {
                    Icon = CreateSmallIcon(Source, TinColor),
                    Type = PinType.Place,
                    Label = string.Empty,
                    Position = position,
                    Anchor = Anchor,
                    ZIndex = 0,
                    Tag = tag
                };
                mapView.Pins?.Add(Pin);
            }
        }

        #region Private functions

        /// <summary>
        /// Renders a 32x32 tinted image into a bitmap. AnchorX 0.5 and AnchorY 1 put the anchor at
        /// the bottom centre of the view.
        /// </summary>
        private static BitmapDescriptor CreateIcon(string iconName, Color tintColor)
        {
            JImage icon = new JImage
            {
                Source = iconName, WidthRequest = 32, HeightRequest = 32,
                AnchorX = 0.5, AnchorY = 1, TintColor = tintColor
            };

            return BitmapDescriptorFactory.FromView(icon);
        }

        /// <summary>
        /// A 24x24 variant of CreateIcon that sets no anchor on the view.
        /// </summary>
        private static BitmapDescriptor CreateSmallIcon(string iconName, Color tintColor)
        {
            JImage icon = new JImage
            {
                Source = iconName, WidthRequest = 24, HeightRequest = 24, TintColor = tintColor
            };

            return BitmapDescriptorFactory.FromView(icon); 
        }

        #endregion
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapView : Grid
    {
        /// <summary>
        /// Created once in the constructor around this view's Map and never replaced.
        /// </summary>
        public MapManager MapManager { get; private set; }
        #region Xaml Properties

        /// <summary>
        /// Defaults to Constants.DefaultLocation and binds two-way.
        /// </summary>
        public static readonly BindableProperty InitialPositionProperty =
            BindableProperty.Create(nameof(InitialPosition), typeof(Position), typeof(MapView), Constants.DefaultLocation, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to zoom 13.
        /// </summary>
        public static readonly BindableProperty InitialZoomProperty =
            BindableProperty.Create(nameof(InitialZoom), typeof(double), typeof(MapView), 13.0d, BindingMode.OneWay);

        /// <summary>
        /// Stored as a bindable Action rather than an event, so the click handler can be bound from
        /// XAML. XMap_OnPinClicked invokes it.
        /// </summary>
        public static readonly BindableProperty OnPinClickedProperty =
            BindableProperty.Create(nameof(OnPinClicked), typeof(Action<object, PinClickedEventArgs>), typeof(MapView), null, BindingMode.OneWay);

        #endregion

        public MapView()
        {
            InitializeComponent();

            // During the constructor the bindable properties still hold their defaults, so this
            // camera starts at Constants.DefaultLocation, zoom 13. OnPropertyChanged replaces it
            // once either value is set.
            Map.InitialCameraUpdate = CameraUpdateFactory.NewPositionZoom(InitialPosition, InitialZoom);

            // Set up MapManager for Map
            MapManager = new MapManager(Map);
            MapManager.SetMyLocationEnabled(true);
        }

        #region Properties

        /// <summary>
        /// Returns the XMap element; MapManager and the camera settings all work on this instance.
        /// </summary>
        public Map Map
        {
            get { return XMap; }
        }

        /// <summary>
        /// Lets XAML give InitialPosition as a "lat, lon" string, parsed by PositionConverter.
        /// </summary>
        [TypeConverter(typeof(PositionConverter))]
        public Position InitialPosition
        {
            get => (Position)GetValue(InitialPositionProperty);
            set => SetValue(InitialPositionProperty, value);
        }

        /// <summary>
        /// The Zoom level. This is a value between 2 and 21.
        /// A level of 2 shows a view of almost the entire globe.
        /// 21 is fully zoomed in and won't go any further.
        /// </summary>
        public double InitialZoom
        {
            get => (double)GetValue(InitialZoomProperty);
            set => SetValue(InitialZoomProperty, value);
        }

        public Action<object, PinClickedEventArgs> OnPinClicked
        {
            get => (Action<object, PinClickedEventArgs>)GetValue(OnPinClickedProperty);
            set => SetValue(OnPinClickedProperty, value);
        }

        #endregion

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Changing either the position or the zoom rebuilds the camera update from both
            // current values.
            if (propertyName == InitialPositionProperty.PropertyName || propertyName == InitialZoomProperty.PropertyName)
            {
                Map.InitialCameraUpdate = CameraUpdateFactory.NewPositionZoom(InitialPosition, InitialZoom);
            }
        }

        #region Private functions

        private void XMap_OnPinClicked(object sender, PinClickedEventArgs e)
        {
            // Does nothing when no callback is set.
            OnPinClicked?.Invoke(sender, e);
        }

        #endregion


    }

    /// <summary>
    /// Convert a string with lat & lon in degree format to a position
    /// </summary>
    /// <remarks>
    /// 10.7669556, 106.69299947 => Position
    /// </remarks>
    public sealed class PositionConverter : TypeConverter
    {
        /// <summary>
        /// Reports only Position as a source type. Strings from XAML reach
        /// ConvertFromInvariantString.
        /// </summary>
        public override bool CanConvertFrom(Type sourceType)
        {
            return sourceType == typeof(Position);
        }

        /// <summary>
        /// Example: "10.7669556, 106.69299947" splits into two items. NumberStyles.Any accepts the
        /// leading space, giving latitude 10.7669556 and longitude 106.69299947. Any empty or
        /// non-numeric item throws ArgumentException, and a null value throws on Split.
        /// </summary>
        public override object ConvertFromInvariantString(string value)
        {
            string errorMessage = $"{value} is invalid format. Expects are \"lat, lon\"";

            // Split original source to lat & lon
            var items = value.Split(',');
            if (items.Length < 2)
            {
                // Invalid format
                throw new ArgumentException(errorMessage);
            }

            // Convert to double value
            var numbers = new List<double>();
            foreach (var item in items)
            {
                if (!double.TryParse(item, System.Globalization.NumberStyles.Any,
                        System.Globalization.CultureInfo.InvariantCulture, out var number))
                {
                    throw new ArgumentException(errorMessage);
                }

                numbers.Add(number);
            }

            // A third or later item must still parse, but only the first two numbers are used.
            return new Position(numbers[0], numbers[1]);
        }
    }

    /// <summary>
    /// Non-generic form whose Model is an int.
    /// </summary>
    public class MarkerAnimation : MarkerAnimation<int>
    {
        public MarkerAnimation(Pin pin) : base(pin)
        {
        }
    }

    public class MarkerAnimation<T>
    {
        private DateTime LastAnimTime { get; set; }

        #region Constants

        // Rotation configuration
        private const double MaxRotateStep = 10;
        private const int MarkerRotateTimeStep = 100;

        // Move Configuration
        private const int MaxMoveStep = 30;
        private const int MarkerMoveTimeStep = 100;
        private const int MarkerMoveTime = 3000;

        //Total move time for animation
        private const int TotalAnimationTime = MarkerMoveTime + 1000;

        #endregion

        /// <summary>
        /// The pin being animated, fixed at construction.
        /// </summary>
        private Pin Pin { get; }

        /// <summary>
        /// Dữ liệu cho Marker
        /// </summary>
        public T Model { get; set; }
        
        #region Rotation

        // minimum distance to move (in meter)
        private readonly int _minDistanceToMove;
        // total distance update (in meter)
        private double _deltaDistance = 0;

        #endregion

        #region Move

        /// <summary>
        /// The minimum change in latitude or longitude before animating begins.
        /// </summary>
        private const float MinDeltaLatLngCanMove = 0.0001f;
        /// <summary>
        /// Running latitude and longitude change, read and reset only by CanMove.
        /// </summary>
        private double _deltaLat = 0;
        private double _deltaLng = 0;

        #endregion

        /// <summary>
        /// When set, Move appends each intermediate position and then trims them, so the line only
        /// gains the final point.
        /// </summary>
        public Polyline Polyline { get; set; }
        /// <summary>
        /// Set by StopMove and cleared when RotateAndMove accepts an update. Running timers check
        /// it on every tick.
        /// </summary>
        private bool _isStopMove = false;
        /// <summary>
        /// Counts updates rejected as too small in a row. The HasMoveCenterMap overloads read it.
        /// </summary>
        private int _countNotMove = 0;

        public MarkerAnimation(Pin pin)
        {
            Pin = pin;
            // Minimum accepted movement, in meters, taken from configuration.
            _minDistanceToMove = ConfigParam.GetZoomMap().MinDistanceToMove;
        }

        /// <summary>
        /// Returns true once for every ten rejected updates and then resets. After the tenth
        /// rejection it returns true, then false until ten more have been rejected.
        /// </summary>
        public bool HasMoveCenterMap()
        {
            if (_countNotMove < 10)
                return false;

            _countNotMove = 0;
            return true;
        }

        /// <summary>
        /// Same as the parameterless overload, with the caller choosing the threshold.
        /// </summary>
        public bool HasMoveCenterMap(int max)
        {
            if (_countNotMove < max)
                return false;

            _countNotMove = 0;
            return true;
        }

        /// <summary>
        /// Rotate and move to new position
        /// </summary>
        public bool RotateAndMove(double latitude, double longitude, Action finishAction = null, bool isEnableRotate = true)
        {
            // A zero latitude or longitude is treated as missing and rejected without touching any
            // counters.
            if (latitude == 0 || longitude == 0)
                return false;

            // check valid time to animation
            TimeSpan ts = DateTime.Now.Subtract(LastAnimTime);
            // Rejects updates that arrive within TotalAnimationTime (4000 ms) of LastAnimTime.
            if (ts.TotalMilliseconds < TotalAnimationTime)
                return false;

            // check valid move 
            var totalDistance = (Location.CalculateDistance(latitude, longitude, Pin.Position.Latitude, Pin.Position.Longitude, DistanceUnits.Kilometers)) * 1000;
            _deltaDistance += totalDistance;
            
            if (_deltaDistance < _minDistanceToMove)
            {
                _countNotMove++;
                return false;
            }

            _countNotMove = 0;
            _isStopMove = false;

            // The move starts in the rotation's callback, so the pin turns first and then travels.
            // The method returns true once the animation is scheduled, not when it finishes.
            if (isEnableRotate)
                Rotate(latitude, longitude, _deltaDistance, (deltaDistance) => { Move(latitude, longitude, deltaDistance, finishAction); });
            else
                Move(latitude, longitude, _deltaDistance, finishAction);

            // Clears the accumulated distance so the next update starts from zero.
            _deltaDistance = 0;

            return true;
        }

        public void Rotate(double latitude, double longitude, double totalDistance = 0, Action<double> callback = null)
        {
            var mRotateIndex = 0;
            var b = GeoHelper.ComputeHeading(Pin.Position.Latitude, Pin.Position.Longitude, latitude, longitude);

            // A heading of 0 skips rotation and calls the callback at once with totalDistance.
            if (b == 0)
            {
                callback?.Invoke(totalDistance);
                return;
            }
            var deltaAngle = GeoHelper.GetRotaion(Pin.Rotation, b);

            // StartRotation
            var startRotation = Pin.Rotation;

            Device.StartTimer(TimeSpan.FromMilliseconds(MarkerRotateTimeStep), () =>
            {
                // A stop ends the timer without calling the callback, so the move never starts and
                // finishAction never runs.
                if (_isStopMove)
                    return false;

                // Calculate rotation angle proportional to time index
                double angle = GeoHelper.ComputeRotation(mRotateIndex / MaxRotateStep, startRotation, deltaAngle);
                mRotateIndex++;

                // Set Rotation
                try
                {
                    // Failures are logged, so one bad tick does not stop the timer.
                    Pin.Rotation = (float)angle;
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                }

                // As long as the interpolation ratio is less than the max allowed value
                // continue the animation
                if (mRotateIndex > MaxRotateStep)
                {
                    callback?.Invoke(totalDistance);
                    return false;
                }

                return true;
            });
        }

        private void Move(double latitude, double longitude, double totalDistance, Action finishAction)
        {
            double mMoveIndex = 0;
            double elapsed = 0, t, v;
            // Remembers the polyline length before the move so the points added during it can be
            // trimmed afterwards.
            var indexPolyline = Polyline?.Positions.Count ?? 0;

            Device.StartTimer(TimeSpan.FromMilliseconds(MarkerMoveTimeStep), () =>
            {
                // A stop leaves the intermediate polyline points in place and skips finishAction.
                if (_isStopMove)
                    return false;
                // Increment Elapsed Total Time
                elapsed += MarkerMoveTimeStep;

                // Calculate normalized time (0 to 1)
                t = elapsed / MarkerMoveTime;

                v = GeoHelper.GetInterpolation(t);
                mMoveIndex++;

                // Set Coordinate
                try
                {
                    // The start point is the pin's current position on every tick, so each step
                    // covers fraction v of the remaining distance rather than of the whole path.
                    var newPosition = GeoHelper.Interpolate(v, new Position(Pin.Position.Latitude, Pin.Position.Longitude), latitude, longitude);
                    Pin.Position = new Position(newPosition.Latitude, newPosition.Longitude);

                    Polyline?.Positions.Add(Pin.Position);   // Add new point
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                }

                // As long as the interpolation ratio is less than the max allowed value
                // continue the animatio
                if (mMoveIndex > MaxMoveStep)
                {
                    //Reset Polyline
                    if (Polyline != null)
                    {
                        // Example: with 5 points before the move and 31 added, indices 35 down to
                        // 5 are removed and the final position is appended.
                        for (int i = Polyline.Positions.Count - 1; i >= indexPolyline; i--)
                            Polyline.Positions.RemoveAt(i);
                        
                        Polyline.Positions.Add(Pin.Position);
                    }
                    // Set IsInMotion: False
                    finishAction?.Invoke();
                    return false;
                }

                return true;
            });
        }

        /// <summary>
        /// Adds the absolute latitude change. Once the total exceeds 0.0001 it resets that total
        /// and the not-moved count and returns true; the longitude is then checked the same way.
        /// Otherwise the counter grows, and on the 11th call in a row with no movement (count &gt;
        /// 10) it resets and returns true anyway.
        /// </summary>
        private bool CanMove(double latitude, double longitude)
        {
            _deltaLat += (Math.Abs(Pin.Position.Latitude - latitude));
            if (_deltaLat > MinDeltaLatLngCanMove)
            {
                _countNotMove = 0;
                _deltaLat = 0;
                return true;
            }

            _deltaLng += (Math.Abs(Pin.Position.Longitude - longitude));
            if (_deltaLng > MinDeltaLatLngCanMove)
            {
                _countNotMove = 0;
                _deltaLng = 0;
                return true;
            }

            _countNotMove++;
            if (_countNotMove > 10)
            {
                _countNotMove = 0;
                return true;
            }

            return false;
        }

        public void StopMove()
        {
            // Takes effect at the next tick of any running rotate or move timer.
            _isStopMove = true;
        }
    }

    public class MarkerResource
    {
        public CarTypeIconIndex Id { get; set; }
        public byte[] Stream { get; set; }
        public string LocalImage { get; set; }
        public string UrlImage { get; set; }
        public int RetryNumber { get; set; } = 0;
        public bool Requesting { get; set; } = false;

        public bool IsUrlImage()
        {
            // True when image bytes are present or a non-blank URL is set. LocalImage is not
            // considered.
            return Stream != null || !string.IsNullOrWhiteSpace(UrlImage);
        }
    }

    public class PinTag
    {
        public CarTypeIconIndex IconIndex { get; set; }
        public string VehiclePlate { get; set; }
        public bool IsStream { get; set; }
    }
}
