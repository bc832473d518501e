/*
 * Sets the pickup address and the map camera when the booking fragment has just loaded. When
 * SessionStore.IsOrigin() is false, the session's current location drives the pickup lookup and
 * marker. Otherwise the stored source address is used, first replaced from the cached last
 * location if it is invalid. MoveMapWhenSizeChanged applies the same split when the map resizes,
 * recentring the camera at the map zoom level.
 */
using Shared.Business.Utilities;
using Shared.Core.Log;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book.Reload
{
    public class BookingFragmentProcessStartLoaded : BookingFragmentProcessNone
    {
        public BookingFragmentProcessStartLoaded(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void ShowSrcAddress()
        {
            if (!Storage.SessionStore.IsOrigin())
            {
                ShowSrcAddressWhenCurrentLocation(Storage.SessionStore.CurrentLocation);
            }
            else
            {
                // The cached last location is used only when the stored source address fails
                // validation, so a valid earlier pick is kept.
                if (!ActiveBooked.IsValidSrcAddress())
                    ActiveBooked.SrcAddress = new Models.BaAddress(Storage.Preference.SharedCache.LastLocation);

                ShowSrcAddressWhenDefault(ActiveBooked.SrcAddress);
            }
        }


        private void ShowSrcAddressWhenCurrentLocation(Xamarin.Forms.GoogleMaps.Position position)
        {
            // Raw coordinates go to the booking process, while the marker and the landmark, route
            // and vehicle update use the same position.
            BookingProcess.UpdateSrcLocationAddress(position.Latitude, position.Longitude);
            CenterMarker.DrawStartMarker(position);
            ViewModel.UpdateLandmarkRouteVehicle(position.Latitude, position.Longitude);
        }

        private void ShowSrcAddressWhenDefault(Models.BaAddress address)
        {
            // Here the display text comes straight from the stored address instead of being
            // resolved from coordinates.
            Property.SetFromAddressText(UiUtils.GetDisplayAddress(address));
            CenterMarker.DrawStartMarker(address.Position);
            ViewModel.UpdateLandmarkRouteVehicle(address.Lat, address.Lng);
        }

        public override void MoveMapWhenSizeChanged()
        {
            Logger.Debug("PinModelViewModel MoveMapWhenSizeChanged CurrentLocation =>>>>>>>>>>>>", Storage.SessionStore.CurrentLocation);
            if (Storage.SessionStore.IsOrigin())
            {
                // The handler unsubscribes itself first, so only the first location change after
                // this subscription recentres and loads the source address. It is registered
                // before the camera move below.
                CenterMarker.SubscribeLocationChanged(position =>
                {
                    CenterMarker.UnsubscribeLocationChanged();
                    CenterMarker.MoveCenterCameraWithLoadSrcAddress(position);
                });

                MapManager.MoveCameraByZoom(ActiveBooked.SrcAddress.Position, ViewModel.BookingPageViewModel.MapZoom);
            }
            else if (MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Position, Storage.SessionStore.CurrentLocation))
            {
                MapManager.MoveCameraByZoom(Storage.SessionStore.CurrentLocation, ViewModel.BookingPageViewModel.MapZoom);
            }
            else
            {
                // Otherwise the source is reset to the current location before the camera follows
                // it.
                ShowSrcAddressWhenCurrentLocation(Storage.SessionStore.CurrentLocation);
                MapManager.MoveCameraByZoom(Storage.SessionStore.CurrentLocation, ViewModel.BookingPageViewModel.MapZoom);
            }
        }
    }

}
