/*
 * Shows a Google map that starts at a fixed position and zoom, records the camera target each time
 * movement stops, writes it to a label, and returns to that target whenever the page reappears.
 */
using System;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.ZUtils
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZMapPage : ContentPage
    {
        /// <summary>
        /// CameraIdled overwrites this, so OnAppearing animates back to the last settled target
        /// rather than this starting value.
        /// </summary>
        Position _position = new Position(20.930392, 105.8418603);
        int _zoom = 13;
        public ZMapPage()
        {
            InitializeComponent();
            MapView.InitialCameraUpdate = CameraUpdateFactory.NewPositionZoom(_position, _zoom);
            MapView.MyLocationEnabled = true;
            MapView.UiSettings.ZoomControlsEnabled = false;
            MapView.CameraIdled += (object sender, CameraIdledEventArgs args) =>
            {
                _position = args.Position.Target;
                LabelLocation.Text = $"Vị trí: {_position.Latitude}, {_position.Longitude}";
            };
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The zoom stays 13 here even if the user zoomed elsewhere.
            MapView.AnimateCamera(CameraUpdateFactory.NewPositionZoom(_position, _zoom));
        }
        void TappedLocation(object sender, EventArgs e) { }
    }
}
