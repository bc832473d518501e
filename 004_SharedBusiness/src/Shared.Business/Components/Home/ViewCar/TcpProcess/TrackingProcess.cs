/*
 * Draws the route from the vehicle to the active booking's source address on the map, and limits
 * redraws by distance moved and time elapsed. PositionUpdated adds up the metres travelled between
 * successive positions. When either configured interval is exceeded, it resets both counters and
 * requests new directions. DrawPolylineFirstTime starts the timer and draws from the vehicle's
 * current location.
 */
using System;
using Shared.Business.Models.Extender;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class TrackingProcess : TrackingProcessNotUse
    {
        public TrackingProcess(ViewCarTcpProcess viewCarTcpProcess, Config.TrackingConfig config) : base(
            viewCarTcpProcess, config)
        {
        }

        #region Draw

        /// <summary>
        /// Being async void, callers continue before the directions response arrives, and
        /// exceptions do not reach them.
        /// </summary>
        private async void DrawRoute(Xamarin.Forms.GoogleMaps.Position from, Xamarin.Forms.GoogleMaps.Position to)
        {
            await new DirectionsController().IsWaiting(false)
                .OnSubscribe(new DirectionsRequest
                {
                    FromLat = from.Latitude.Float(),
                    FromLng = from.Longitude.Float(),
                    ToLat = to.Latitude.Float(),
                    ToLng = to.Longitude.Float()
                })
                .OnFinish(async () => { await WaitCircle.Dismiss(); })
                .OnComplete(response =>
                {
                    // Clearing all polylines first leaves only the newest route on the map.
                    ViewCarTcpProcess.MapManager.MapView.Polylines.Clear();
                    ViewCarTcpProcess?.DrawPolyline(from, to, response.Polyline);
                });
        }

        #endregion

        #region Variable

        private double _distanceMoveSinceLastUpdate;
        private double _lastUpdateTime;

        #endregion

        public override void PositionUpdated(Xamarin.Forms.GoogleMaps.Position current,
            Xamarin.Forms.GoogleMaps.Position newPosition)
        {
            // Nothing is added when the current position is the origin. CalculateDistance returns
            // kilometres, converted to metres, so 0.05 km adds 50.
            if (!current.IsOrigin())
                _distanceMoveSinceLastUpdate +=
                    Xamarin.Essentials.Location.CalculateDistance(current.Latitude, current.Longitude,
                        newPosition.Latitude,
                        newPosition.Longitude, Xamarin.Essentials.DistanceUnits.Kilometers) * 1000;

            // Either trigger is enough: if DistanceInterval is 100, two moves of 60 m cause a
            // redraw on the second.
            if (_distanceMoveSinceLastUpdate > Config.DistanceInterval ||
                DateTime.Now.CurrentSeconds() - _lastUpdateTime > Config.TimeInterval)
            {
                _distanceMoveSinceLastUpdate = 0;

                _lastUpdateTime = DateTime.Now.CurrentSeconds();

                DrawRoute(newPosition, ActiveBooked.SrcAddress.Position);
            }
        }

        public override void ClearPolyline()
        {
            ViewCarTcpProcess.MapManager.MapView.Polylines.Clear();
        }

        public override void DrawPolylineFirstTime()
        {
            _lastUpdateTime = DateTime.Now.CurrentSeconds();

            DrawRoute(ActiveBooked.VehicleInfo.CurrentLocation, ActiveBooked.SrcAddress.Position);
        }
    }
}
