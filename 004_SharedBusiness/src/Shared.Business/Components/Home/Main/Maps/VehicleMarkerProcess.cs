/*
 * Keeps the map's nearby-vehicle markers in step with the latest list of nearby cars: markers for
 * cars no longer listed are removed, listed cars that already have a marker are animated to their
 * new position, and new cars get a marker. The booking config picks one of two modes: markers
 * drawn from bundled icons and tagged with the plate string, or markers drawn from icons
 * downloaded per car type and tagged with a PinTag. Downloaded icons live in a static cache shared
 * by every instance and by the static preload method. The cache is filled from
 * BookingUtils.MapCarIcon before any lookup, and each entry tracks its URL, its downloaded bytes,
 * whether a request is running and how many times it has failed.
 */
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main.Maps
{
    public class VehicleMarkerProcess
    {
        //key: Type Car, Value: MarkerResource
        private static IDictionary<CarTypeIconIndex, MarkerResource> _markerResources;

        private MapManager MapManager { get; }
        private BookingPageConfig BookingConfig { get; set; }

        public VehicleMarkerProcess(MapManager mapManager)
        {
            MapManager = mapManager;
            // Read once per instance, so a config change made later is not seen by this instance,
            // while the static preload reads the config again on each call.
            BookingConfig = ConfigParam.GetBookingPageConfig();
            InitMarkerResource();
        }

        /// <summary>
        /// Preloads a single icon when stream icons are enabled. It makes sure the cache exists,
        /// builds the URL from IconOnMapUrl with IconLink and the numeric index, and waits for the
        /// download to finish. It does nothing if IconLink is blank.
        /// </summary>
        public static async System.Threading.Tasks.Task InitMarkerResource(CarTypeIconIndex index)
        {
            BookingPageConfig bookingConfig = ConfigParam.GetBookingPageConfig();
            if (!bookingConfig.IsIconStream)
                return;

            InitMarkerResource();
            if (string.IsNullOrWhiteSpace(bookingConfig.IconLink))
                return;

            MarkerResource markerResource = _markerResources.TryGet(index);
            markerResource.UrlImage = string.Format(ConfigSystem.IconOnMapUrl, bookingConfig.IconLink, (int)index);
            await DownloadIcon(markerResource);
        }

        /// <summary>
        /// Runs lazily, and only when the dictionary is empty, so only the first call fills it and
        /// later calls from constructors or the preload return at once.
        /// </summary>
        private static void InitMarkerResource()
        {
            if (_markerResources == null)
                _markerResources = new Dictionary<CarTypeIconIndex, MarkerResource>();
            if (!_markerResources.Empty())
                return;

            foreach (KeyValuePair<CarTypeIconIndex, string> pair in BookingUtils.MapCarIcon)
            {
                CarTypeIconIndex key = pair.Key;
                string value = pair.Value;
                _markerResources.Put(key, new MarkerResource()
                {
                    Id = key,
                    LocalImage = value
                });
            }
        }

        private MarkerResource RequestIcon(int type)
        {
            // Any car type outside 1 to 9 falls back to 1, so a type of 0 or 12 both use the entry
            // for index 1.
            if (type <= 0 || type > 9)
                type = 1;
            MarkerResource markerResource = _markerResources.TryGet((CarTypeIconIndex)type);
            if (!markerResource.IsUrlImage())
                markerResource.UrlImage = string.Format(ConfigSystem.IconOnMapUrl, BookingConfig.IconLink, type);
            // Starts no new request if the bytes are already cached, a request is already running,
            // or three failures have been counted since the last success.
            if (markerResource.Stream != null || markerResource.Requesting || markerResource.RetryNumber >= 3)
                return markerResource;
            markerResource.Requesting = true;
            // The download runs without being awaited, so the caller gets back the entry at once,
            // possibly still with no Stream.
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () => await DownloadIcon(markerResource));
            return markerResource;
        }

        /// <summary>
        /// Downloads with a 5-second timeout and counts a response as an error when its data is not
        /// an image. Each error adds one to RetryNumber, and finishing always clears Requesting. On
        /// success the retry count is reset and the image is stored after being resized to a square
        /// of the ZoomMap icon size.
        /// </summary>
        private static async System.Threading.Tasks.Task DownloadIcon(MarkerResource markerResource)
        {
            ZoomMap zoomMap = ConfigParam.GetZoomMap();
            await new HttpDownloadAction()
                .SetUrl(markerResource.UrlImage)
                .SetTimeout(5000)
                .IsError(response => !FileSystemService.Current.IsImage(response.Data.Stream))
                .OnError((code, response) => ++markerResource.RetryNumber)
                .OnFinish(() => markerResource.Requesting = false)
                .OnComplete(async response =>
                {
                    markerResource.RetryNumber = 0;
                    byte[] resizeImage = await FileSystemService.Current.ResizeImage(response.Stream, zoomMap.IconSize, zoomMap.IconSize);
                    markerResource.Stream = resizeImage;
                });
        }

        public void MoveNearCar(List<CarNear> carNears)
        {
            if (this.BookingConfig.IsIconStream)
                this.MoveNearCarByStream(carNears);
            else
                this.MoveNearCarByResource(carNears);
        }

        private void MoveNearCarByResource(List<CarNear> carNears)
        {

            // When no cars are listed, every vehicle marker is removed and the animation map is
            // replaced with an empty one, so stale plates cannot be animated.
            if (carNears.Empty())
            {
                this.MapManager.ClearVehicleMarkers();
                this.MapManager.MarkerAnimations = new Dictionary<string, MarkerAnimation>();
            }
            else
            {
                foreach (Pin marker in this.MapManager.Markers)
                {
                    if (marker.Type == PinType.SearchResult)
                    {
                        // In this mode a pin's Tag is the plate string itself. A SearchResult pin
                        // whose plate is missing from the new list is removed, together with its
                        // animation.
                        string tag = marker.Tag?.ToString();
                        if (!string.IsNullOrWhiteSpace(tag) && carNears.FindIndex(carNear => carNear.VehiclePlate == tag) == -1)
                        {
                            this.MapManager.RemoveMarker(marker);
                            this.MapManager.MarkerAnimations.Remove(tag);
                        }
                    }
                }
                foreach (CarNear carNear in carNears)
                {
                    Pin vehicleIndex = this.MapManager.Markers.FirstOrDefault(pin => !string.IsNullOrWhiteSpace(pin.Tag?.ToString()) && carNear.VehiclePlate == pin.Tag.ToString() && pin.Type == PinType.SearchResult);
                    if (vehicleIndex != null)
                    {
                        // The plate is already on the map, so the pin's existing animation moves
                        // and rotates it on the UI thread rather than a new pin being drawn.
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() => this.MapManager.MarkerAnimations.TryGet(vehicleIndex.Tag.ToString())?.RotateAndMove(carNear.Lat, carNear.Lng, () => { }));
                    }
                    else
                    {
                        // The info-window text is the plate only when IsInfoWindowPlate is set,
                        // while the tag is always the plate, which is what the matching above
                        // depends on.
                        Pin vehicleMarker = this.MapManager.DrawVehicleMarker(BookingUtils.IcOnMap(carNear.CarType, null), new Position((double)carNear.Lat, (double)carNear.Lng), this.BookingConfig.IsInfoWindowPlate ? carNear.VehiclePlate : string.Empty, carNear.VehiclePlate);
                        if (vehicleMarker != null)
                            this.MapManager.MarkerAnimations.Put(vehicleMarker.Tag.ToString(), new MarkerAnimation(vehicleMarker));
                    }
                }
            }
        }

        private void MoveNearCarByStream(List<CarNear> carNears)
        {
            if (carNears == null || carNears.Count == 0)
            {
                this.MapManager.ClearVehicleMarkers();
                this.MapManager.MarkerAnimations = new Dictionary<string, MarkerAnimation>();
                return;
            }
            foreach (Pin marker in this.MapManager.Markers)
            {
                PinTag tag;
                if (marker.Type == PinType.SearchResult)
                {
                    // In stream mode the Tag is a PinTag, and its VehiclePlate serves as the
                    // identity key.
                    tag = marker.Tag?.CastObject<PinTag>();
                    if (!string.IsNullOrWhiteSpace(tag?.VehiclePlate))
                    {
                        if (carNears.FindIndex(carNear => carNear.VehiclePlate == tag.VehiclePlate) == -1)
                        {
                            this.RemoveVehicleMarkerByResource(marker);
                        }
                    }
                }
            }
            foreach (CarNear carNear in carNears)
            {
                Pin pin = this.MapManager.Markers.FirstOrDefault(localPin =>
                {
                    if (localPin.Tag != null && carNear.VehiclePlate == localPin.Tag.CastObject<PinTag>().VehiclePlate)
                        return localPin.Type == PinType.SearchResult;
                    return false;
                });
                if (pin != null)
                {
                    PinTag tag = pin.Tag.CastObject<PinTag>();
                    // A pin drawn before its icon download finished is not flagged IsStream, so it
                    // is removed and drawn again, letting it pick up the downloaded icon on a
                    // later update.
                    if (tag.IsStream)
                    {
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() => this.MapManager.MarkerAnimations.TryGet(tag.VehiclePlate)?.RotateAndMove(carNear.Lat, carNear.Lng, () => { }));
                    }
                    else
                    {
                        this.RemoveVehicleMarkerByResource(pin);
                        this.DrawVehicleMarkerByResource(carNear);
                    }
                }
                else
                    this.DrawVehicleMarkerByResource(carNear);
            }
        }

        /// <summary>
        /// This is async void, so callers move on before the pin exists; the animation is
        /// registered under the plate only after MapManager returns a pin, and RequestIcon may
        /// start a download along the way.
        /// </summary>
        private async void DrawVehicleMarkerByResource(CarNear carNear)
        {
            PinTag pinTag = new PinTag()
            {
                VehiclePlate = carNear.VehiclePlate,
                IconIndex = (CarTypeIconIndex)carNear.CarType
            };
            Pin vehicleMarker = await MapManager.DrawVehicleMarkerByResource(
                    RequestIcon(carNear.CarType),
                    new Position((double)carNear.Lat, (double)carNear.Lng),
                    BookingConfig.IsInfoWindowPlate ? carNear.VehiclePlate : string.Empty,
                    pinTag
                );
            if (vehicleMarker != null)
                MapManager.MarkerAnimations.Put(carNear.VehiclePlate, new MarkerAnimation(vehicleMarker));
        }

        private void RemoveVehicleMarkerByResource(Pin pin)
        {
            MapManager.RemoveMarker(pin);
            // The animation entry is removed only when the pin's tag yields a non-blank plate,
            // matching the key used when it was added.
            PinTag tag = pin.Tag?.CastObject<PinTag>();
            if (tag != null && !string.IsNullOrWhiteSpace(tag.VehiclePlate))
                MapManager.MarkerAnimations.Remove(tag.VehiclePlate);
        }
    }
}
