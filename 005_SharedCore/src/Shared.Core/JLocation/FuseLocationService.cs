/*
 * Provides the device position in two ways. One is one-shot reads through the static
 * GetLocationAsync and GetLocationWaitingAsync. The other is periodic polling started by
 * StartLocationUpdates. Every read goes through the virtual ReadLocationAsync, which checks
 * IsLocationEnabled and the permission before asking Geolocation for the last known position and
 * caching it in LastLocation. Polling reports through the LocationChanged, LocationError and
 * GpsStatusChanged callbacks, and a session counter lets a stop or a new start retire the old
 * timer and any poll still awaiting. Current resolves a registered subclass on every access and
 * falls back to one shared default.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Setting;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Core.JLocation
{
    public enum FuseLocationStatus
    {
        None,
        Connecting,
        Connected,
        Disabled
    }

    public enum FuseLocationError
    {
        None,
        PermissionDenied,
        Disabled,
        Unavailable
    }

    public interface IFuseLocation
    {
        Action<IFuseLocation, Location> LocationChanged { get; set; }

        Action<IFuseLocation, FuseLocationError> LocationError { get; set; }

        Action<FuseLocationStatus> GpsStatusChanged { get; set; }

        FuseLocationStatus ClientStatus { get; }

        void StartLocationUpdates(int intervalMilliseconds);

        void StopLocationUpdates();
    }

    /// <summary>
    /// The fused location client: positions come from Xamarin.Essentials Geolocation, polled at the asked interval.
    /// A platform may register a subclass with DependencyService.RegisterSingleton&lt;FuseLocationService&gt;.
    /// </summary>
    public class FuseLocationService : IFuseLocation
    {
        /// <summary>
        /// Upper bound in milliseconds on the extra polling in GetLocationWaitingAsync; with the
        /// 500 ms step that is at most 20 further reads.
        /// </summary>
        private const int WaitingTimeout = 10000;
        private const int WaitingStep = 500;
        private static readonly FuseLocationService Default = new FuseLocationService();
        /// <summary>
        /// Incremented by every start and stop; a timer tick or poll whose captured value differs
        /// belongs to an old session and does nothing.
        /// </summary>
        private int _session;
        private FuseLocationStatus _clientStatus;

        public static FuseLocationService Current => DependencyService.Get<FuseLocationService>() ?? Default;

        public Action<IFuseLocation, Location> LocationChanged { get; set; }

        public Action<IFuseLocation, FuseLocationError> LocationError { get; set; }

        public Action<FuseLocationStatus> GpsStatusChanged { get; set; }

        public Location LastLocation { get; private set; }

        public FuseLocationStatus ClientStatus
        {
            get => _clientStatus;
            private set
            {
                // Setting the same status again raises nothing, so repeated successful polls
                // report Connected only once.
                if (_clientStatus == value)
                {
                    return;
                }
                _clientStatus = value;
                GpsStatusChanged?.Invoke(value);
            }
        }

        /// <summary>Whether the phone's location service is on.</summary>
        public virtual bool IsLocationEnabled => true;

        public virtual Task<bool> IsAccessFineLocationPermission() => PermissionGrantedAsync();

        /// <summary>
        /// Without an override this gives HighAccuracy, since the default IsLocationEnabled is
        /// always true.
        /// </summary>
        public virtual LocationMode GetLocationMode() => IsLocationEnabled ? LocationMode.HighAccuracy : LocationMode.None;

        /// <summary>
        /// Only checks: true when location is on and the permission is granted.
        /// </summary>
        public static async Task<bool> EnableGps()
        {
            return Current.IsLocationEnabled && await Current.IsAccessFineLocationPermission();
        }

        public static void OpenLocationSettings() => NativeHelperService.Current.OpenAppSetting("location");

        /// <summary>The current position; null when none comes (within the timeout, when one is given).</summary>
        public static async Task<Location> GetLocationAsync(TimeSpan? timeout = null)
        {
            try
            {
                var read = Current.ReadLocationAsync();
                // Without a timeout the read is awaited to its end. With one, if the delay wins,
                // the method returns null and stops waiting for the read.
                if (timeout.HasValue && await Task.WhenAny(read, Task.Delay(timeout.Value)) != read)
                {
                    return null;
                }
                return await read;
            }
            catch (Exception e)
            {
                // Any exception becomes null, so callers only need to test for null.
                Logger.Debug("FuseLocationService GetLocationAsync", e);
                return null;
            }
        }

        /// <summary>Waits (with the wait dialog, showing the message when given) until a position comes; an empty location when none came in time.</summary>
        public static async Task<Location> GetLocationWaitingAsync(string waitingMessage = null)
        {
            // A first quick try avoids showing the dialog when a position is already available.
            var location = await GetLocationAsync();
            if (location != null)
            {
                return location;
            }

            await WaitDialog.Show(waitingMessage);
            try
            {
                // Polls every 500 ms until a location arrives or 10000 ms of steps have passed.
                // The time spent inside each GetLocationAsync call is not counted, so the real
                // wait can be longer.
                for (var waited = 0; waited < WaitingTimeout && location == null; waited += WaitingStep)
                {
                    await Task.Delay(WaitingStep);
                    location = await GetLocationAsync();
                }
            }
            finally
            {
                // In finally so the dialog closes on every path out of the loop.
                await WaitDialog.Dismiss();
            }
            return location ?? new Location();
        }

        public void StartLocationUpdates(int intervalMilliseconds)
        {
            // Capturing the new number makes earlier timers stop on their next tick, so calling
            // Start twice leaves one live timer.
            var session = ++_session;
            ClientStatus = FuseLocationStatus.Connecting;
            // The first poll runs at once rather than after one interval.
            Poll(session);
            // Intervals below 100 ms are raised to 100, so 0 ticks every 100 ms. Returning false
            // from the callback ends the timer.
            Device.StartTimer(TimeSpan.FromMilliseconds(Math.Max(intervalMilliseconds, 100)), () =>
            {
                if (session != _session)
                {
                    return false;
                }
                Poll(session);
                return true;
            });
        }

        public void StopLocationUpdates()
        {
            // The running timer returns false on its next tick, and a poll still in flight drops
            // its result.
            _session++;
            ClientStatus = FuseLocationStatus.None;
        }

        protected virtual async Task<Location> ReadLocationAsync()
        {
            if (!IsLocationEnabled || !await IsAccessFineLocationPermission())
            {
                return null;
            }
            // Only the last known position is read, so no fresh fix is requested; this is null
            // until the platform has one.
            var location = await Geolocation.GetLastKnownLocationAsync();
            if (location != null)
            {
                LastLocation = location;
            }
            return location;
        }

        /// <summary>
        /// The method is async void, so exceptions are caught inside it. The first failing check
        /// picks the error: location off gives Disabled, a missing permission gives
        /// PermissionDenied, and no position or an exception gives Unavailable.
        /// </summary>
        private async void Poll(int session)
        {
            FuseLocationError error;
            try
            {
                if (!IsLocationEnabled)
                {
                    error = FuseLocationError.Disabled;
                }
                else if (!await IsAccessFineLocationPermission())
                {
                    error = FuseLocationError.PermissionDenied;
                }
                else
                {
                    var location = await ReadLocationAsync();
                    // Checked after the await because the session may have been stopped or
                    // restarted during the read.
                    if (session != _session)
                    {
                        return;
                    }
                    if (location != null)
                    {
                        ClientStatus = FuseLocationStatus.Connected;
                        LocationChanged?.Invoke(this, location);
                        return;
                    }
                    error = FuseLocationError.Unavailable;
                }
            }
            catch (Exception e)
            {
                Logger.Debug("FuseLocationService Poll", e);
                error = FuseLocationError.Unavailable;
            }

            if (session != _session)
            {
                return;
            }
            // Every error sets the status to Disabled, including PermissionDenied and Unavailable,
            // and then reports the specific error.
            ClientStatus = FuseLocationStatus.Disabled;
            LocationError?.Invoke(this, error);
        }

        private static async Task<bool> PermissionGrantedAsync()
        {
            return await Permissions.CheckStatusAsync<Utilities.LocationPermission>() == PermissionStatus.Granted;
        }
    }
}
