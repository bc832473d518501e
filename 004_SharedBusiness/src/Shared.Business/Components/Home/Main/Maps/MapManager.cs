/*
 * Wraps a Xamarin.Forms.GoogleMaps map so callers can draw pins and route polylines and move the
 * camera without touching the map directly. Address, Location and lat/lng overloads turn their
 * input into a Position and pass it to the Position-based methods. Those methods drop any position
 * whose latitude or longitude is exactly zero (NotValid). The start, end and second-end markers
 * are PinViewModel objects held in fields, so later draw and remove calls act on the same markers.
 * The ZoomBound methods gather endpoints plus thinned route points, then ZoomBoundCameraByLatLngs
 * either fits the camera to their bounds or centres on one point.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MapUtils;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Colors = Shared.Business.Resources.Colors;
using Constants = Shared.Business.Resources.Constants;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Home.Main.Maps
{
    public class MapManager
    {
        public Xamarin.Forms.GoogleMaps.Map MapView { get; }

        /// <summary>
        /// Compared with the summed CalculateDistance between consecutive points in
        /// ZoomBoundCameraByLatLngs. At or below this total the camera centres on the first point
        /// at zoom 15 instead of fitting bounds.
        /// </summary>
        private const int MinDistancePossibleZoom = 100;

        public IDictionary<string, MarkerAnimation> MarkerAnimations = new Dictionary<string, MarkerAnimation>();

        private const float MaxPolylinePointNumber = 5000;
        /// <summary>
        /// Target point count for GetZoomPositions. A 1000-point polyline gives a step of
        /// Math.Round(1000 / 100) = 10, so indices 0, 10, …, 990 are kept plus the last point, 101
        /// points in all.
        /// </summary>
        private const float MaxZoomPointNumber = 100;
        public const int TimeAnimationMove = 2200;
        public const int TimeAnimationRotate = 600;
        public const float CamaraDefaultZoom = 15f;
        public const float MakerTaxiXAnchor = 0.5f;
        public const float MakerTaxiYAnchor = 0.77f;
        /// <summary>
        /// Anchors are fractions of the icon size: (0.5, 1) puts the bottom centre of the image on
        /// the coordinate, and (0.5, 0.5) puts the centre there.
        /// </summary>
        public const float MakerPinXAnchor = 0.5f;
        public const float MakerPinYAnchor = 1f;
        public const float VehicleMakerPinXAnchor = 0.5f;
        public const float VehicleMakerPinYAnchor = 0.4f;

        /// <summary>
        /// Kept after the first draw and reused by DrawStartMarker and DrawPickupMarker, so both
        /// methods share one marker object.
        /// </summary>
        private PinViewModel _startPin;
        /// <summary>
        /// Set back to null by RemoveEndMarker, so each DrawEndMarker builds a fresh marker.
        /// </summary>
        private PinViewModel _endPin;
        /// <summary>
        /// Unlike _endPin, this marker is never reset to null. It is created once and redrawn at
        /// each new position.
        /// </summary>
        private PinViewModel _endPin2;
        public bool IsMapLoaded { get; set; } = true;

        /// <summary>
        /// Turns off the zoom buttons and compass right away. The CompassEnabled setter writes
        /// straight through to MapView.UiSettings.
        /// </summary>
        public MapManager(Xamarin.Forms.GoogleMaps.Map mapView)
        {
            MapView = mapView;
            MapView.UiSettings.ZoomControlsEnabled = false;
            CompassEnabled = false;
        }

        /// <summary>
        /// The flag is applied only after the awaited permission check succeeds. Without permission
        /// nothing changes, even when b is false. Being async void, callers cannot await or observe
        /// when it finishes.
        /// </summary>
        public async void SetMyLocationEnabled(bool b)
        {
            if (await PermissionUtils.IsLocationPermission())
            {
                MapView.MyLocationEnabled = b;
            }
        }

        public bool CompassEnabled
        {
            get => MapView.UiSettings.CompassEnabled;
            set => MapView.UiSettings.CompassEnabled = value;
        }

        /// <summary>
        /// Falls back to 15 while the map has no CameraPosition yet.
        /// </summary>
        public double CurrentZoom => MapView.CameraPosition?.Zoom ?? CamaraDefaultZoom;

        /// <summary>
        /// Keeps the current zoom unless one is given. Failures from AnimateCamera are caught and
        /// passed to Log, so the returned task still completes normally.
        /// </summary>
        public async Task MoveCameraAsync(Position position, TimeSpan? duration = null, double? zoom = null)
        {
            if (NotValid(position)) return;
            try
            {
                await MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(position, zoom ?? CurrentZoom),
                    duration);
            }
            catch (Exception e)
            {
                Log("MoveCameraAsync =>>" + e.Message);
            }
        }

        /// <summary>
        /// Differs from MoveCameraAsync in its fallback: without a zoom argument it uses the
        /// default 15, not the current zoom. Callers cannot await it.
        /// </summary>
        public async void MoveCameraByZoom(Position position, double? zoom = null, TimeSpan? duration = null)
        {
            if (NotValid(position)) return;
            try
            {
                await MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(position, zoom ?? CamaraDefaultZoom),
                    duration);
            }
            catch (Exception e)
            {
                Log("MoveCameraAsyncDefaultZoom =>>" + e);
            }
        }

        /// <summary>
        /// Returns null for a null pin or a NotValid position and adds nothing. Otherwise it
        /// returns the same instance, even when MapView or its Pins is null and the add is skipped.
        /// </summary>
        public Pin DrawMarker(Pin pin)
        {
            if (pin == null || NotValid(pin.Position)) return null;
            MapView?.Pins?.Add(pin);
            return pin;
        }

        /// <summary>
        /// Each pin is checked on its own by DrawMarker, so invalid ones are skipped. The whole
        /// input list is still returned.
        /// </summary>
        public IList<Pin> DrawMarkers(IList<Pin> pins)
        {
            if (pins.Empty()) return null;
            foreach (var item in pins)
            {
                DrawMarker(item);
            }

            return pins;
        }

        public Pin RemoveMarker(Pin pin)
        {
            if (pin == null) return null;
            MapView?.Pins?.Remove(pin);
            return pin;
        }

        public void ClearPolyline()
        {
            Log("ClearPolyline>>>>>>>>>>>>>>>>>>>");
            MapView?.Polylines?.Clear();
        }

        /// <summary>
        /// Vehicle pins use PinType.SavedPin. ClearVehicleMarkers relies on this type to tell them
        /// apart from other pins.
        /// </summary>
        public Pin DrawVehicleMarker(string iconName, Position position, string id = null, string tag = "")
        {
            if (NotValid(position)) return null;
            var pin = CreatePin(iconName, position, id, PinType.SavedPin, tag);
            DrawMarker(pin);
            return pin;
        }

        public Pin DrawVehicleMarker(string iconName, double lat, double lng, string id = null, string tag = "")
        {
            // Same rule as NotValid, checked before a Position is built: a zero latitude or
            // longitude draws nothing.
            if (lat == 0 || lng == 0) return null;
            var pin = CreatePin(iconName, new Position(lat, lng), id, PinType.SavedPin, tag);
            DrawMarker(pin);
            return pin;
        }

        /// <summary>
        /// The label defaults to "lat,lng" when no id is given. When the resource has bytes,
        /// tag.IsStream is set and the bytes are resized to a 32×32 icon. Otherwise the icon is
        /// rendered from the LocalImage name. The pin is anchored at the icon centre.
        /// </summary>
        public async Task<Pin> DrawVehicleMarkerByResource(MarkerResource resource, Position position, string id = null,
            PinTag tag = null)
        {
            if (resource == null || NotValid(position)) return null;
            var label = id ?? $"{position.Latitude},{position.Longitude}";
            if (tag != null)
            {
                tag.IsStream = resource.Stream != null;
            }

            var icon = resource.Stream != null
                ? await CreateIcon(resource.Stream)
                : CreateIcon(resource.LocalImage);
            var pin = new Pin()
            {
                Icon = icon,
                Type = PinType.SavedPin,
                Label = label,
                Position = position,
                Anchor = new Point(0.5, 0.5),
                ZIndex = 0,
                Tag = tag
            };
            DrawMarker(pin);
            return pin;
        }

        public void DrawStartMarker(Address address, string id = null)
        {
            if (address != null)
            {
                DrawStartMarker(new Position(address.Lat, address.Lng), id);
            }
        }

        /// <summary>
        /// The old start marker is removed before validation. An invalid position therefore clears
        /// the start marker and draws nothing new. The cached PinViewModel keeps its icon and tint,
        /// and only its label and position change.
        /// </summary>
        public void DrawStartMarker(Position position, string id = null)
        {
            RemoveStartMarker();
            if (NotValid(position)) return;
            if (_startPin == null)
            {
                _startPin = new PinViewModel()
                {
                    Source = Images.IcMarkerStart,
                    TinColor = Constants.IsMarkerTintColor ? Core.Resources.Colors.Primary : Color.Transparent,
                    Anchor = new Point(0.5, 1)
                };
            }

            // A blank id falls back to the localized "from" text.
            _startPin.Label = String.IsNullOrWhiteSpace(id) ? Strings.BookAddressFrom : id;
            _startPin.DrawMarker(MapView, position);
        }

        /// <summary>
        /// With no icon name the pin has no Icon set, so the map shows its default marker. For
        /// position (10.5, 106.7) with no id, the label becomes "10.5,106.7".
        /// </summary>
        private Pin CreatePin(string iconName, Position position, string id = null, PinType type = PinType.Place,
            string tag = "")
        {
            var label = id ?? $"{position.Latitude},{position.Longitude}";
            if (string.IsNullOrWhiteSpace(iconName))
            {
                return new Pin()
                {
                    Type = type,
                    Label = label,
                    Position = position,
                    Anchor = new Point(0.5, 0.5),
                    ZIndex = 0,
                    Tag = tag
                };
            }

            return new Pin()
            {
                Icon = CreateIcon(iconName),
                Type = type,
                Label = label,
                Position = position,
                Anchor = new Point(0.5, 0.5),
                ZIndex = 0,
                Tag = tag
            };
        }

        /// <summary>
        /// The name argument becomes the marker label, and markerInfo becomes the icon source
        /// passed to the Position overload.
        /// </summary>
        public void DrawEndMarker(Address address, string name = null, string markerInfo = null)
        {
            if (address != null)
            {
                DrawEndMarker(new Position(address.Lat, address.Lng), name, markerInfo);
            }
        }

        public void DrawEndMarker2(Address address, string id = null)
        {
            if (address != null)
            {
                DrawEndMarker2(new Position(address.Lat, address.Lng), id);
            }
        }

        /// <summary>
        /// Validation comes before removal, so an invalid position leaves the existing second
        /// destination marker in place. This is the opposite of DrawStartMarker.
        /// </summary>
        private void DrawEndMarker2(Position position, string id = null)
        {
            if (NotValid(position)) return;
            _endPin2?.RemoveMarker(MapView);
            if (_endPin2 == null)
            {
                _endPin2 = new PinViewModel()
                {
                    Source = Images.IcMarkerEnd2,
                    TinColor = Constants.IsMarkerTintColor ? Core.Resources.Colors.Second : Color.Transparent,
                    Anchor = new Point(0.5, 1)
                };
            }

            _endPin2.Label = String.IsNullOrWhiteSpace(id) ? Strings.BookAddressTo : id;
            _endPin2.DrawMarker(MapView, position);
        }

        /// <summary>
        /// Validates before removing. RemoveEndMarker always nulls _endPin, so the null check below
        /// always builds a new marker, and a different marker icon takes effect on every call.
        /// </summary>
        public void DrawEndMarker(Position position, string id = null, string marker = null)
        {
            if (NotValid(position)) return;
            RemoveEndMarker();
            if (_endPin == null)
            {
                _endPin = new PinViewModel()
                {
                    Source = string.IsNullOrWhiteSpace(marker) ? Images.IcMarkerEnd : marker,
                    TinColor = Constants.IsMarkerTintColor ? Core.Resources.Colors.Second : Color.Transparent,
                    Anchor = new Point(0.5, 1)
                };
            }

            _endPin.Label = String.IsNullOrWhiteSpace(id) ? Strings.BookAddressTo : id;
            _endPin.DrawMarker(MapView, position);
        }

        public void RemoveStartMarker()
        {
            _startPin?.RemoveMarker(MapView);
        }

        public void RemoveEndMarker()
        {
            _endPin?.RemoveMarker(MapView);
            _endPin = null;
        }

        /// <summary>
        /// Removes the second destination marker and clears every polyline on the map, not only the
        /// second route.
        /// </summary>
        public void ResetDstAddress2()
        {
            _endPin2?.RemoveMarker(MapView);
            ClearPolyline();
        }

        /// <summary>
        /// Renders a 32×32 JImage into a bitmap through BitmapDescriptorFactory.FromView, tinted
        /// with the given colour and anchored at its bottom centre.
        /// </summary>
        public BitmapDescriptor CreateIcon(string iconName, Color tintColor)
        {
            var jImage = new JImage()
            {
                Source = iconName,
                WidthRequest = 32,
                HeightRequest = 32,
                AnchorX = 0.5,
                AnchorY = 1.0,
                TintColor = tintColor,
            };
            return BitmapDescriptorFactory.FromView(jImage);
        }

        public BitmapDescriptor CreateIcon(string iconName)
        {
            var jImage = new JImage()
            {
                Source = iconName,
                WidthRequest = 32,
                HeightRequest = 32,
                AnchorX = 0.5,
                AnchorY = 1.0,
            };
            return BitmapDescriptorFactory.FromView(jImage);
        }

        /// <summary>
        /// Uses the bytes as they are, with no resizing, unlike CreateIconByStream.
        /// </summary>
        public BitmapDescriptor CreateIconByUrl(byte[] stream)
        {
            return BitmapDescriptorFactory.FromStream(new MemoryStream(stream));
        }

        /// <summary>
        /// A null byte array gives the default marker tinted with the primary colour instead of an
        /// image.
        /// </summary>
        public static async Task<BitmapDescriptor> CreateIcon(byte[] stream)
        {
            if (stream == null)
            {
                return BitmapDescriptorFactory.DefaultMarker(Core.Resources.Colors.Primary);
            }

            return await CreateIconByStream(stream);
        }

        /// <summary>
        /// Resizes to 32×32 through FileSystemService before building the descriptor, so stream
        /// icons match the size of view-based ones.
        /// </summary>
        public static async Task<BitmapDescriptor> CreateIconByStream(byte[] stream)
        {
            var bytes = await FileSystemService.Current.ResizeImage(stream, 32, 32);
            return BitmapDescriptorFactory.FromStream(new MemoryStream(bytes));
        }

        /// <summary>
        /// Rejects a position when either coordinate is exactly zero. For example (0, 106.7) is
        /// invalid. Every draw and camera method here relies on this check, so points on the
        /// equator or prime meridian are never drawn.
        /// </summary>
        public static bool NotValid(Position position)
        {
            return position.Latitude.Equals(0) || position.Longitude.Equals(0);
        }

        /// <summary>
        /// Resets the bearing first and then pans. The two animations run one after another, each
        /// with the same duration.
        /// </summary>
        public async void MoveCameraToMyLocation(double lat, double lng, TimeSpan? duration = null, double? zoom = null)
        {
            await BearCamera(lat, lng, duration, zoom);
            await MoveCameraAsync(new Position(lat, lng), duration, zoom);
        }

        public async void MoveCameraToMyLocation(Position position, TimeSpan? duration = null, double? zoom = null)
        {
            await BearCamera(position.Latitude, position.Longitude, duration, zoom);
            await MoveCameraAsync(position, duration, zoom);
        }

        /// <summary>
        /// Skips the animation when the bearing is already 0. When the camera position is null, the
        /// comparison is false and the animation still runs. The new camera sits at the given point
        /// with the given or current zoom and bearing 0, so north points up.
        /// </summary>
        public async Task BearCamera(double lat, double lng, TimeSpan? duration = null, double? zoom = null)
        {
            var position = new Position(lat, lng);
            if (NotValid(position)) return;
            if (MapView.CameraPosition?.Bearing == 0) return;
            try
            {
                await MapView.AnimateCamera(CameraUpdateFactory.NewCameraPosition(new CameraPosition(position,
                        zoom ?? CurrentZoom,
                        0)),
                    duration);
            }
            catch (Exception e)
            {
                Log("BearCamera =>>" + e.Message);
            }
        }

        public async void MoveCenterCamera(double lat, double lng, TimeSpan? duration = null)
        {
            await MoveCameraAsync(new Position(lat, lng), duration);
        }

        public async void MoveCenterCamera(Position position, TimeSpan? duration = null)
        {
            await MoveCameraAsync(position, duration);
        }

        /// <summary>
        /// A null location becomes (0, 0), which NotValid rejects, so the camera does not move.
        /// </summary>
        public async void MoveCenterCamera(Location location, TimeSpan? duration = null)
        {
            await MoveCameraAsync(new Position(location?.Latitude ?? 0, location?.Longitude ?? 0), duration);
        }

        public async void MoveCenterCamera(Address address, TimeSpan? duration = null)
        {
            // A null address becomes (0, 0), which MoveCameraAsync ignores.
            await MoveCameraAsync(new Position(address?.Lat ?? 0, address?.Lng ?? 0), duration);
        }

        public async Task MoveCameraAsync(double lat, double lng, TimeSpan? duration = null)
        {
            await MoveCameraAsync(new Position(lat, lng), duration);
        }

        public void SetPaddingMap(Thickness thickness)
        {
            MapView.Padding = thickness;
        }

        /// <summary>
        /// Removes every pin, polyline and polygon, including vehicle, start and end pins.
        /// </summary>
        public void Clear()
        {
            Log("Clear>>>>>>>>>>>>>>>>>>>");
            ClearMarkers();
            ClearPolyline();
            MapView.Polygons?.Clear();
        }

        public void ClearMarkers()
        {
            Log("ClearMarkers>>>>>>>>>>>>>>>>>>>");
            MapView.Pins?.Clear();
        }

        /// <summary>
        /// Iterates the list copy from Markers, so removing pins does not change the collection
        /// being enumerated. Only SavedPin pins are removed.
        /// </summary>
        public void ClearVehicleMarkers()
        {
            foreach (var marker in Markers)
            {
                if (marker != null && marker.Type == PinType.SavedPin)
                {
                    RemoveMarker(marker);
                }
            }
        }

        /// <summary>
        /// Builds a new list on each read. Changes to it do not touch the map.
        /// </summary>
        public List<Pin> Markers => MapView?.Pins?.ToList();

        /// <summary>
        /// Drops origin positions first. With more than one point left, it sums distances between
        /// consecutive points. If the total passes the threshold, the camera fits the bounds of
        /// every point with 60 padding. Otherwise it zooms to 15 on the first point. For example,
        /// gaps of 70 and 50 sum to 120, so bounds are fitted, while a single gap of 80 centres on
        /// the first point.
        /// </summary>
        public void ZoomBoundCameraByLatLngs(IList<Position> lst)
        {
            if (lst == null || lst.Count <= 0) return;
            try
            {
                var list = lst.Where(position => !position.IsOrigin()).ToList();
                if (list.Count == 0) return;
                if (list.Count > 1)
                {
                    double dis = 0;
                    for (var i = 0; i < list.Count; i++)
                    {
                        Position position = list[i];
                        // Adding stops once the running total reaches the threshold, because only
                        // whether it is exceeded matters.
                        if (i != list.Count - 1 && dis < MinDistancePossibleZoom)
                        {
                            dis += position.CalculateDistance(list[i + 1]);
                        }
                    }

                    if (dis > MinDistancePossibleZoom)
                    {
                        MapView.AnimateCamera(CameraUpdateFactory.NewBounds(Bounds.FromPositions(list), 60));
                        return;
                    }
                }

                MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(list[0], 15));
            }
            catch (Exception e)
            {
                Log("ZoomBoundCameraByLatLngs =" + e.Message);
            }
        }

        /// <summary>
        /// Keeps every step-th point, where step = Math.Round(count / max). For 6000 points with
        /// max 2500, step is Math.Round(2.4) = 2, leaving 3000 points. A step of 0 or 1 returns the
        /// filtered list unchanged. Unlike GetZoomPositions, the last point is not added back. Null
        /// or all-origin input returns null.
        /// </summary>
        public List<Position> FilterLocationByZoom(List<Position> lst, float max)
        {
            if (lst == null || lst.Count <= 0) return null;
            var list = lst.Where(position => !position.IsOrigin()).ToList();
            if (list.Count == 0) return null;
            var point = (int) Math.Round(list.Count / max);
            if (point > 1)
            {
                var lstClone = list.ToList();
                list.Clear();
                for (var i = 0; i < lstClone.Count; i += point)
                {
                    list.Add(lstClone[i]);
                }
            }

            return list;
        }

        /// <summary>
        /// Positions go in route order: source, thinned polyline points, then destination. Null or
        /// origin addresses are left out.
        /// </summary>
        public void ZoomBoundPolyline(Address src, Polyline polyline, Address dst)
        {
            var positions = new List<Position>();
            if (src != null && !src.IsOrigin())
            {
                positions.Add(new Position(src.Lat, src.Lng));
            }

            var zoomPositions = GetZoomPositions(polyline?.Positions);
            if (zoomPositions != null && !zoomPositions.Empty())
            {
                positions.AddRange(zoomPositions);
            }

            if (dst != null && !dst.IsOrigin())
            {
                positions.Add(new Position(dst.Lat, dst.Lng));
            }

            ZoomBoundCameraByLatLngs(positions);
        }

        /// <summary>
        /// Extends ZoomBoundPolyline with a second leg and destination, so the camera fits both
        /// routes together.
        /// </summary>
        public void ZoomBoundPolylineV2(Address src, Polyline polyline, Address dst, Polyline polyline2 = null,
            Address dst2 = null)
        {
            var positions = new List<Position>();
            if (src != null && !src.IsOrigin())
            {
                positions.Add(new Position(src.Lat, src.Lng));
            }


            var zoomPositions = GetZoomPositions(polyline?.Positions);
            if (zoomPositions != null && !zoomPositions.Empty())
            {
                positions.AddRange(FilterLocationByZoom(zoomPositions, 2500f));
            }

            if (dst != null && !dst.IsOrigin())
            {
                positions.Add(new Position(dst.Lat, dst.Lng));
            }

            zoomPositions = GetZoomPositions(polyline2?.Positions);
            if (zoomPositions != null && !zoomPositions.Empty())
            {
                positions.AddRange(FilterLocationByZoom(zoomPositions, 2500f));
            }

            if (dst2 != null && !dst2.IsOrigin())
            {
                positions.Add(new Position(dst2.Lat, dst2.Lng));
            }

            ZoomBoundCameraByLatLngs(positions);
        }

        /// <summary>
        /// Thinning starts once the point count reaches 150, because Math.Round(149 / 100) is 1.
        /// The last point is always added back, so the route end stays in the bounds even if it was
        /// already taken. Short lists come back as a copy.
        /// </summary>
        private static List<Position> GetZoomPositions(IList<Position> polyline)
        {
            if (polyline == null || !polyline.Any()) return null;
            var point = (int) Math.Round(polyline.Count / MaxZoomPointNumber);
            if (point > 1)
            {
                var newList = new List<Position>();
                for (var i = 0; i < polyline.Count; i += point)
                {
                    newList.Add(polyline[i]);
                }

                newList.Add(polyline.Last());
                return newList;
            }

            return polyline.ToList();
        }

        public void ZoomBoundPolyline(Position src, Polyline polyline, Position dst)
        {
            var positions = new List<Position>();
            if (!src.IsOrigin())
            {
                positions.Add(src);
            }


            var zoomPositions = GetZoomPositions(polyline?.Positions);
            if (zoomPositions != null && !zoomPositions.Empty())
            {
                positions.AddRange(zoomPositions);
            }

            if (!dst.IsOrigin())
            {
                positions.Add(dst);
            }

            ZoomBoundCameraByLatLngs(positions);
        }

        /// <summary>
        /// Invalid points are skipped one by one. The gray 4-px polyline is added to the map even
        /// if every point was skipped. Returns null only for a null or empty list.
        /// </summary>
        public Polyline DrawPolyline(List<Position> points)
        {
            if (points == null || points.Count == 0) return null;
            var polyline = new Polyline()
            {
                StrokeWidth = 4,
                StrokeColor = Colors.ColorGray
            };
            foreach (var position in points)
            {
                if (NotValid(position)) continue;
                polyline.Positions.Add(position);
            }

            this.MapView.Polylines.Add(polyline);
            return polyline;
        }

        /// <summary>
        /// If MapUtils.PolylineDecode throws, the error is logged, nothing is added to the map, and
        /// the method returns null.
        /// </summary>
        public Polyline DrawPolyline(string overviewPolyline)
        {
            if (overviewPolyline == null || string.IsNullOrWhiteSpace(overviewPolyline)) return null;
            try
            {
                var polyline = new Polyline()
                {
                    StrokeWidth = 4,
                    StrokeColor = Colors.ColorGray
                };
                foreach (var position in MapUtils.PolylineDecode(overviewPolyline))
                {
                    if (NotValid(position)) continue;
                    polyline.Positions.Add(position);
                }

                this.MapView.Polylines.Add(polyline);
                return polyline;
            }
            catch (Exception e)
            {
                Log("DrawPolyline =" + e.Message);
            }

            return null;
        }

        /// <summary>
        /// When an existing polyline is passed, the start, decoded and end points are appended
        /// after its current positions. A decode failure is written to the console and the polyline
        /// is still added with whatever points it has, such as start and end.
        /// </summary>
        public Polyline DrawPolyline(Position start, Position end, string overviewPolyline, Polyline poly = null)
        {
            if (poly == null)
            {
                poly = new Polyline()
                {
                    StrokeWidth = 5,
                    StrokeColor = Core.Resources.Colors.Primary,
                    ZIndex = 0,
                };
            }

            if (!start.IsOrigin())
            {
                poly.Positions.Add(start);
            }

            try
            {
                if (!string.IsNullOrWhiteSpace(overviewPolyline))
                {
                    foreach (var position in MapUtils.PolylineDecode(overviewPolyline))
                    {
                        if (NotValid(position)) continue;
                        poly.Positions.Add(position);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            if (!end.IsOrigin())
            {
                poly.Positions.Add(end);
            }

            this.MapView.Polylines.Add(poly);
            return poly;
        }

        public void AddPolyline(Polyline polyline)
        {
            if (polyline == null) return;
            MapView.Polylines.Add(polyline);
        }

        /// <summary>
        /// Null addresses are replaced with new Address objects, so the Position overload gets
        /// whatever coordinates those carry and then uses its origin checks.
        /// </summary>
        public Polyline DrawPolyline(Address start, Address end, string overviewPolyline, Polyline poly = null)
        {
            if (start == null)
            {
                start = new Address();
            }

            if (end == null)
            {
                end = new Address();
            }

            return DrawPolyline(new Position(start.Lat, start.Lng), new Position(end.Lat, end.Lng), overviewPolyline,
                poly);
        }

        /// <summary>
        /// Returns an empty string for null. Otherwise it returns "lat, lng" formatted with the
        /// current culture's default ToString.
        /// </summary>
        public static string LocationToString(Location location)
        {
            var s = "";
            if (location != null)
            {
                s += location.Latitude.ToString() + ", " + location.Longitude.ToString();
            }

            return s;
        }

        /// <summary>
        /// Only sets the pin's Address text. It does not select the pin or open its window.
        /// </summary>
        public void ShowInfoWindow(Pin pin, string s)
        {
            if (pin == null) return;
            Log("ShowInfoWindow =>>>>>>>>>>>>>>>>>>>>>>");
            pin.Address = s;
        }

        public void HideInfoWindow()
        {
            MapView.SelectedPin = null;
        }

        /// <summary>
        /// Counts a null address as origin, as well as a zero latitude or longitude.
        /// </summary>
        public static bool IsOrigin(Address address)
        {
            return address == null || (address.Lat.Equals(0)) || (address.Lng.Equals(0));
        }

        void Log(string s = "")
        {
        }

        /// <summary>
        /// Returns 0 when SphericalUtil throws, so a failure looks the same as two identical
        /// points.
        /// </summary>
        public static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            try
            {
                return SphericalUtil.ComputeDistanceBetween(lat1, lng1, lat2, lng2);
            }
            catch (Exception e)
            {
                Logger.WriteFile("Exception getDistanceToUserAddress :", e);
            }


            return 0;
        }

        /// <summary>
        /// Shares _startPin with DrawStartMarker. If DrawStartMarker already created it, the pickup
        /// is drawn with that marker's icon, not IcPickUp. The float coordinates are widened to
        /// double.
        /// </summary>
        public void DrawPickupMarker(float lat, float lng, object tag)
        {
            var position = new Position(lat, lng);
            if (_startPin == null)
            {
                _startPin = new PinViewModel()
                {
                    Source = Images.IcPickUp,
                    TinColor = Color.Transparent
                };
            }

            _startPin.DrawPickupMarker(MapView, position, tag);
        }
    }
}
