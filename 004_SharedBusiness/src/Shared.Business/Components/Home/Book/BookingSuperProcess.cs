/*
 * Base for the booking processes. It owns the NearCarRealtime poller, turns each batch of nearby
 * cars into moved map markers and an optional minimum travel time, and clears the destination. It
 * implements INetworkConnectionState and view-visibility hooks, which pause the poller and resume
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http;
using Shared.Core.Extender;
using Shared.Core.Network;
using Shared.Core.Utilities;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Book
{
    public partial class BookingSuperProcess: INetworkConnectionState
    {
        private BookingPageViewModel BookingPageViewModel { get; set; }
        
        /// <summary>
        /// Static and read from SessionStore, so every process instance works on the same session
        /// booking.
        /// </summary>
        protected static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        protected MapManager MapManager => BookingPageViewModel.MapManager;
        /// <summary>
        /// Stays null until RequestNearCar first runs, which is why every use is null-conditional.
        /// </summary>
        public NearCarRealtime NearCarRealtime { get; set; }
        
        private readonly VehicleMarkerProcess _vehicleMarkerProcess;
        
        public BookingSuperProcess(BookingPageViewModel bookingPageViewModel)
        {
            BookingPageViewModel = bookingPageViewModel;
            _vehicleMarkerProcess = new VehicleMarkerProcess(BookingPageViewModel.MapManager);
        }
        
        /// <summary>
        /// An existing poller is destroyed and then reused rather than replaced. Resume and Start
        /// are called after that, so each request restarts polling with the new callback and the
        /// companies of the active route.
        /// </summary>
        protected void RequestNearCar(Action<int> callback)
        {
            if (NearCarRealtime == null)
            {
                NearCarRealtime = new NearCarRealtime();
            }
            else
            {
                NearCarRealtime.Destroy();
            }

            NearCarRealtime.Resume();
            RetryNearCarRealtime(callback);
        }

        public void StopNearCarRealtime()
        {
            NearCarRealtime?.Destroy();
        }
        
        private void RetryNearCarRealtime(Action<int> calcMinTime = null)
        {
            NearCarRealtime?.Start(list =>
            {
                CalcMinTimeNearCar(list, calcMinTime);
            }, BookingPageViewModel.NextFragment.CompaniesByActiveRoute);
        }
        
        /// <summary>
        /// The time calculation runs only when a callback is given. Markers move for every batch
        /// either way.
        /// </summary>
        private void CalcMinTimeNearCar(List<CarNear> carNears, Action<int> callback = null) {
            if (callback != null) {
                CalcNearestTimeToCar(carNears, callback);
            }

            _vehicleMarkerProcess.MoveNearCar(carNears);
        }
        
        /// <summary>
        /// Cars that Utils.IsOrigin flags are dropped first. The smallest travel time among the
        /// rest is reported, or 0 when none remain. Example: a car 1.5 km from the pickup gives
        /// 1500 meters to BookingUtils.CalcMovingTime.
        /// </summary>
        private void CalcNearestTimeToCar(List<CarNear> carNears, Action<int> callback) {
            int movingTime = 0;
            var validNears = carNears.Where(near => !Utils.IsOrigin(near.Lat, near.Lng)).ToList();
            if (!validNears.Empty()) {
                movingTime = validNears.Min(near => {
                    if (Utils.IsOrigin(near.Lat, near.Lng)) {
                        return 0;
                    }
                    // Location.CalculateDistance returns kilometers here, and the factor of 1000
                    // converts that to meters.
                    double meters = Location.CalculateDistance(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, near.Lat, near.Lng, DistanceUnits.Kilometers) * 1000;
                    return BookingUtils.CalcMovingTime(meters);
                });
            }
            callback.Invoke(movingTime);
        }
        
        /// <summary>
        /// The end marker is removed before the stored destination is reset. The optional action
        /// runs last.
        /// </summary>
        public void ClearDstAddress(Action action = null)
        {
            MapManager.RemoveEndMarker();
            ActiveBooked.ResetDstAddress();
            
            if (action != null)
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Network and view-visibility events only pause the poller or resume it. It is created or
        /// destroyed elsewhere.
        /// </summary>
        public void OnEnableNetState()
        {
            NearCarRealtime?.Resume();
        }

        public void OnDisableNetState()
        {
            NearCarRealtime?.Pause();
        }

        public void OnAppearView()
        {
            NearCarRealtime?.Resume();
        }

        public void OnDisappearView()
        {
            NearCarRealtime?.Pause();
        }
    }
}
