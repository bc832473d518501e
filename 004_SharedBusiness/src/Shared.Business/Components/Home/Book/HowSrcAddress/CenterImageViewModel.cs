/*
 * Turns map camera events and location taps into camera moves and booking-process updates.
 * CenterImageViewModel treats the map centre as the chosen point: when the camera goes idle it
 * reports the camera target to BookingProcess. PinModelViewModel starts hidden and ignores idle
 * events; instead it draws a start marker and reports the position itself whenever it moves the
 * camera, setting LockCameraIdled first on some moves.
 */
using System;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book.HowSrcAddress
{
    public class CenterImageViewModel : ImageViewModel, ICameraIdledEvent
    {
        protected readonly BookingFragmentViewModel ViewModel;
        protected MapManager MapManager => ViewModel.MapManager;
        protected BookingProcess BookingProcess => ViewModel.BookingProcess;
        protected static Storage.ActiveBookedStore ActiveBooked => Storage.SessionStore.ActiveBooked;

        /// <summary>
        /// Holds a single callback; subscribing replaces any earlier one and unsubscribing clears
        /// it.
        /// </summary>
        private Action<Position> EventLocationChanged { get; set; }

        public CenterImageViewModel(BookingFragmentViewModel viewModel) : base(null, 500)
        {
            ViewModel = viewModel;

            // The tint is the primary colour only when the IsMarkerTintColor constant is set,
            // otherwise transparent.
            TintColor = Resources.Constants.IsMarkerTintColor ? Core.Resources.Colors.Primary : Color.Transparent;
        }

        public void SubscribeLocationChanged(Action<Position> action)
        {
            EventLocationChanged = action;
        }

        public void UnsubscribeLocationChanged()
        {
            EventLocationChanged = null;
        }

        public Action<Position> GetActionLocationChanged()
        {
            return EventLocationChanged;
        }

        public virtual void CameraIdled(CameraPosition cameraPosition)
        {
            BookingProcess.OnRegionChangeCompleted(cameraPosition.Target);
        }

        public virtual void DrawStartMarker(Position position)
        { }

        public virtual void TapMyLocationExecute(Position position, double zoom)
        {
            MapManager.MoveCameraByZoom(position, zoom);
        }

        public virtual void MoveCenterCameraWithLoadSrcAddress(Position position, float zoom = 0)
        {
            // The zoom argument is not used; the zoom comes from BookingPageViewModel.MapZoom.
            MapManager.MoveCameraToMyLocation(position.Latitude, position.Longitude, zoom: ViewModel.BookingPageViewModel.MapZoom);
        }

        public virtual void MoveCenterCameraNotLoadSrcAddress(Position position)
        {
            MapManager.MoveCenterCamera(position);
        }

        public virtual bool IsMoveMap => true;

        /// <summary>
        /// Set to true by PinModelViewModel before some camera moves; nothing in these classes
        /// reads or resets it.
        /// </summary>
        public bool LockCameraIdled { get; set; }
    }

    public class PinModelViewModel : CenterImageViewModel
    {
        public PinModelViewModel(BookingFragmentViewModel viewModel) : base(viewModel)
        {
            IsVisible = false;
        }

        public override void CameraIdled(CameraPosition cameraPosition)
        { }

        public override void DrawStartMarker(Position position)
        {
            MapManager.DrawStartMarker(position);
        }

        public override void TapMyLocationExecute(Position position, double zoom)
        {
            // Besides moving the camera, the pin variant draws the marker and reports the position
            // directly, since its CameraIdled does nothing.
            LockCameraIdled = true;

            MapManager.MoveCameraByZoom(position, zoom);
            DrawStartMarker(position);
            BookingProcess.OnRegionChangeCompleted(position);
        }

        public override void MoveCenterCameraWithLoadSrcAddress(Position position, float zoom = 0)
        {
            DrawStartMarker(position);
            MapManager.MoveCameraToMyLocation(position.Latitude, position.Longitude, zoom: ViewModel.BookingPageViewModel.MapZoom);
            BookingProcess.OnRegionChangeCompleted(position);
        }

        public override void MoveCenterCameraNotLoadSrcAddress(Position position)
        {
            LockCameraIdled = true;
            base.MoveCenterCameraNotLoadSrcAddress(position);
        }

        public override bool IsMoveMap => false;
    }


}
