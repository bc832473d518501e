/*
 * A developer map page that hands the XAML map to a MapManager and uses it to draw test vehicle
 * markers and recenter the camera on the session's stored location. On each appearance it clears
 * the map, draws two markers and logs their distance from the current location. The Move handler
 * replays a fixed route by animating one marker through its positions on a timer. The _isStart
 * flag is shared between that handler and the timer callback: it is set when a replay starts and
 * cleared after the last position, so a second tap during a replay does nothing.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Log;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZMapPage : ContentPage
    {
        public MapManager MapManager { get; set; }

        public ZMapPage()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because XMapView exists only after the XAML
            // has loaded.
            MapManager = new MapManager(XMapView.Map);

            MapManager.SetMyLocationEnabled(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Clearing first keeps markers from piling up each time the page reappears.
            MapManager.Clear();

            var location = SessionStore.CurrentLocation;

            Logger.Debug("Current", location);

            // This marker gets the raw coordinates, while the one drawn below gets the same
            // coordinates passed through Float5Dot. Each distance is in kilometres times 1000,
            // which gives metres, so the two logged values can be compared.
            var a = MapManager.DrawVehicleMarker(null, new Position(21.041667938232422, 105.81561279296875),
                "IcCarSevenSeat", "");
            Logger.Debug("KM 1", Xamarin.Essentials.Location.CalculateDistance(location.Latitude, location.Longitude,
                a.Position.Latitude, a.Position.Longitude, Xamarin.Essentials.DistanceUnits.Kilometers) * 1000);
            var b = MapManager.DrawVehicleMarker(null, (double)21.041667938232422.Float5Dot(), (double)105.81561279296875.Float5Dot(),
                "IcCarTraking", "");
            Logger.Debug("KM 2", Xamarin.Essentials.Location.CalculateDistance(location.Latitude, location.Longitude,
                b.Position.Latitude, b.Position.Longitude, Xamarin.Essentials.DistanceUnits.Kilometers) * 1000);

            MapManager.MoveCenterCamera(SessionStore.CurrentLat, SessionStore.CurrentLng);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            MapManager.MoveCenterCamera(SessionStore.CurrentLat, SessionStore.CurrentLng);
        }

        private bool _isStart;

        private void Move_OnTapped(object sender, EventArgs e)
        {
            // This stops a second tap from starting another timer while a replay is still running.
            if (_isStart) return;
            _isStart = true;
            MapManager.Clear();

            var locations = new List<Position>
            {
                new Position(20.974216, 105.846301),
                new Position(20.974466, 105.845453),
                new Position(20.975277, 105.845689),
                new Position(20.975958, 105.845914),
                new Position(20.976769, 105.843709),
                new Position(20.977445, 105.841923),
                new Position(20.976884, 105.841258),
                new Position(20.976994, 105.840952),
                new Position(20.978657, 105.840995),
                new Position(20.980630, 105.841043),
                new Position(20.982548, 105.841102),
                new Position(20.984152, 105.841130),
                new Position(20.985523, 105.841153),
                new Position(20.984560, 105.838867),
                new Position(20.983548, 105.836582),
                new Position(20.983007, 105.834844),
                new Position(20.984570, 105.834651),
                new Position(20.986153, 105.835112),
                new Position(20.987005, 105.835848),
                new Position(20.989449, 105.834367),
                new Position(20.991833, 105.832876),
                new Position(20.990771, 105.830870),
                new Position(20.989248, 105.830183),
                new Position(20.988006, 105.828477),
                new Position(20.986714, 105.829518),
                new Position(20.985402, 105.830602),
                new Position(20.984140, 105.830033),
                new Position(20.983727, 105.832129),
                new Position(20.983897, 105.834376),
                new Position(20.982861, 105.834591),
                new Position(20.982184, 105.832638),
                new Position(20.981673, 105.831249),
                new Position(20.981252, 105.830766),
                new Position(20.982068, 105.829403),
            };

            // The marker is drawn at locations[0], so the animation starts from index 1.
            Pin pin = MapManager.DrawVehicleMarker(Images.IcCarTracking,
                new Position(locations[0].Latitude.Float(), locations[0].Longitude.Float()), "IcCarTraking", "");

            // If no pin is drawn, there is nothing to animate.
            if (pin == null)
                return;

            //Tạo animation thay đổi vị trí của pin
            MarkerAnimation markerAnimation = new MarkerAnimation(pin);
            // The index is shared by the timer callback and the completion callback. It moves
            // forward only when a move finishes.
            int index = 1;

            Timer timer = new Timer();
            timer.AutoReset = true;
            // AutoReset makes the timer fire every 5000 ms, and each tick starts a move to
            // locations[index]. If a move takes longer than one interval, the next tick targets
            // the same index again.
            timer.Interval = 5000;
            timer.Elapsed += (o, args) =>
            {
                var position = locations[index];

                //Gọi animation
                markerAnimation.RotateAndMove(position.Latitude, position.Longitude, () =>
                {
                    index++;
                    // With 34 positions, the replay makes 33 moves and ends once the move to
                    // locations[33] finishes and index reaches 34.
                    if (index == locations.Count)
                    {
                        _isStart = false;
                        // Closing the timer stops further ticks, and _isStart was cleared just
                        // before so Move can start a new replay.
                        timer.Close();
                    }
                }, true);
            };

            timer.Start();
        }
    }
}
