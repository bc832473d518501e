/*
 * Lazily created singleton that hooks the fuse location service's location, error and GPS-status
 * callbacks in its constructor and passes them on. Each fix is copied into LastLocation and
 * SessionStore, then reported through OnLocationChanged. Status changes and errors go to
 * GpsConnectionState. The static helpers start updates or return a location, reusing LastLocation
 * when its timestamp is under MaxTimeForStartService old. The callbacks are hooked only once
 * Current is first read.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Main
{
    public class LocationUpdateChanged
    {
        /// <summary>
        /// The instance, and so its callback hookup, is created on first access to Current.
        /// </summary>
        private static readonly Lazy<LocationUpdateChanged> Lazy =
            new Lazy<LocationUpdateChanged>(() => new LocationUpdateChanged(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Freshness window in milliseconds shared by both static helpers: a fix 15000 ms old
        /// counts as recent, one 25000 ms old does not.
        /// </summary>
        private const int MaxTimeForStartService = 20000;
        
        /// <summary>
        /// Interval handed to StartLocationUpdates.
        /// </summary>
        private const int UpdateTimer = 5000;

        public Location LastLocation { get; set; }

        public Action<int, FuseLocationStatus> GpsConnectionState { get; set; }

        private static IFuseLocation FuseLocation => FuseLocationService.Current;

        public static LocationUpdateChanged Current => Lazy.Value;

        public Action<Position> OnLocationChanged { get; set; }
        
        private LocationUpdateChanged()
        {
            FuseLocation.LocationChanged = CurrentOnPositionChanged;
            FuseLocation.LocationError = CurrentOnPositionError;
            FuseLocation.GpsStatusChanged = GpsStatusChanged;
        }

        public static async Task StartLocationUpdateWhenEnableGps()
        {
            // A recent fix means updates are already flowing, so GPS is not re-enabled; with no
            // fix yet it always proceeds.
            if (Current.LastLocation != null)
            {
                var diff = DateTimeOffset.Now - Current.LastLocation.Timestamp;
                if (diff.TotalMilliseconds < MaxTimeForStartService)
                {
                    return;
                }
            }

            // If GPS cannot be enabled, updates are not started and the method returns after a
            // debug log.
            var isSuccessful = await FuseLocationService.EnableGps();
            if (!isSuccessful)
            {
                Logger.Debug("StartLocationUpdate chưa bật vị trí");
                return;
            }

            FuseLocation.StartLocationUpdates(UpdateTimer);
        }
        
        /// <summary>
        /// Declared async void, so callers cannot await it or observe its exceptions; it returns
        /// early when the client is already Connected so updates are not started twice.
        /// </summary>
        public static async void StartLocationUpdateWhenDisconnect()
        {
            if (IsGpsEventStarted())
            {
                return;
            }
            await StartLocationUpdateWhenEnableGps();
        }

        private void GpsStatusChanged(FuseLocationStatus obj)
        {
            // The first argument is always 0 from this class.
            GpsConnectionState?.Invoke(0, obj);
        }
        
        private void CurrentOnPositionChanged(IFuseLocation fuseLocation, Location location)
        {
            // One Location object is reused and overwritten with each fix, so anything holding the
            // LastLocation reference sees the new values.
            LastLocation ??= new Location();
            PositionExtender.Set(LastLocation, location);
            UpdateLocationChanged(LastLocation);
        }
        
        public static async Task<Location> GetLastLocationByTime()
        {
            // Returns the cached fix when it is recent, and otherwise asks the service for a new
            // location.
            if (Current.LastLocation != null)
            {
                var diff = DateTimeOffset.Now - Current.LastLocation.Timestamp;
                if (diff.TotalMilliseconds < MaxTimeForStartService)
                {
                    return Current.LastLocation;
                }
            }

            return await FuseLocationService.GetLocationAsync();
        }

        private void CurrentOnPositionError(IFuseLocation fuseLocation, FuseLocationError status)
        {
            Logger.Debug("CurrentOnPositionError =>>", status);
            // Every location error is reported as a Disabled status.
            GpsConnectionState?.Invoke(0, FuseLocationStatus.Disabled);
        }

        private void UpdateLocationChanged(Location location)
        {
            // Each fix also reports Connected, so a Disabled state raised by an error is cleared
            // once fixes arrive again.
            EnableLocationStatus();
            UpdateLocationChangedFromMb(location);
        }

        private void EnableLocationStatus()
        {
            GpsConnectionState?.Invoke(0, FuseLocationStatus.Connected);
        }

        private void UpdateLocationChangedFromMb(Location location)
        {
            SessionStore.LastLocation = location;
            // Subscribers receive SessionStore.CurrentLocation, read after the store has been
            // updated.
            OnLocationChanged?.Invoke(SessionStore.CurrentLocation);
        }
        
        private static bool IsGpsEventStarted()
        {
            return FuseLocation.ClientStatus == FuseLocationStatus.Connected;
        }
    }
}
