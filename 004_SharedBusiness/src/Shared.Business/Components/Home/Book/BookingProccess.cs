/*
 * Drives the booking screen. It sets the pickup address from map camera moves or given
 * coordinates, filling a placeholder first and the reverse-geocoded text later. It starts or
 * pauses near-car polling depending on whether vehicles serve the spot. It validates the session
 * booking before opening the confirm step. ActiveBooked, the near-car poller and the map manager
 * come from BookingSuperProcess. ViewModel supplies the config, the displayed properties and
 * navigation.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Dialog;
using Shared.Core.Utilities;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.Utilities;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Position = Xamarin.Forms.GoogleMaps.Position;
using Shared.Business.Storage.Bo;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Connect.ApiCore;
using Xamarin.Essentials;

namespace Shared.Business.Components.Home.Book
{
    public class BookingProcess: BookingSuperProcess
    {
        
        private BookingFragmentViewModel ViewModel { get; set; }
        private BookingPageConfig BookingConfig => ViewModel.BookingConfig;
        
        /// <summary>
        /// When true, the next OnRegionChangeCompleted call is skipped and the flag is cleared, so
        /// it swallows a single camera event.
        /// </summary>
        private bool IsLockChangeCamera { get; set; }
        private BookingFragmentProperty Property => ViewModel.Property;
        
        public BookingProcess(BookingFragmentViewModel viewModel): base(viewModel.BookingPageViewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// The loading text is shown before the geocoding request starts. On error only the label
        /// changes to NoAddress, and the stored FormattedAddress stays as InitSrcAddress left it.
        /// On success an empty or whitespace result falls back to PinPoint.
        /// </summary>
        public async void UpdateSrcLocationAddress(double lat, double lng)
        {
            Logger.Debug("UpdateSrcLocationAddress =>>>>>>>>>>>", $"{lat};{lng}");
            ActiveBooked.InitSrcAddress(lat, lng);
            UpdateViewSrcAddress(Strings.AddressLoadding);
            
            await new GetAddressController().OnSubscribe(new BaGeocodingRequest
            {
                Lat = ActiveBooked.SrcAddress.Lat,
                Lng = ActiveBooked.SrcAddress.Lng
            }).OnError((i, serialize) =>
            {
                UpdateViewSrcAddress(Strings.NoAddress);
            }).OnComplete(response =>
            {
                string address = UiUtils.GetAddress(response);
                ActiveBooked.SrcAddress.FormattedAddress = !string.IsNullOrWhiteSpace(address) ? address : Strings.PinPoint;
                UpdateViewSrcAddress(ActiveBooked.SrcAddress.FormattedAddress);
            });
        }
        
        #region screen default
        
        /// <summary>
        /// Switches to the not-supported alert, pauses near-car polling and removes the map
        /// markers. UpdateViewPageWithVehicle does the same when a route has no vehicles.
        /// </summary>
        public void ShowLandmarkNotSupportView()
        {
            ViewModel.ShowAlertView(BookHomeViewType.LandmarkNotSupport);
            NearCarRealtime?.Pause();
            MapManager.ClearMarkers();
        }

        public void ShowLandmarkSupportView(double lat, double lng)
        {
            ViewModel.ShowAlertView(BookHomeViewType.CarTypeViewOnly);
            RequestNearCarByTime(lat, lng);
        }

        /// <summary>
        /// No polling starts when the config disables near cars. Otherwise estimated times reach
        /// the view model only if the config also enables them, which EstimateUpdateTime checks.
        /// </summary>
        private void RequestNearCarByTime(double lat, double lng)
        {
            if (BookingConfig.IsNotNearCar)
            {
                return;
            }
            
            RequestNearCar(EstimateUpdateTime);
        }

        private void EstimateUpdateTime(int time)
        {
            if (BookingConfig.IsEstimateTime)
            {
                ViewModel.UpdateEstimateNearTime(time);
            }
        }
        #endregion
        
        #region function views default
        private void UpdateSourceAddress(BaAddress baAddress)
        {
            ActiveBooked.SrcAddress = baAddress;
            UpdateViewSrcAddress(baAddress.FormattedAddress);
        }

        public void UpdateViewSrcAddress(string formattedAddress)
        {
            Property.SetFromAddressText(formattedAddress);
        }

        /// <summary>
        /// Handles the end of a map camera move. The move is ignored when the fragment is replaced,
        /// when the one-shot lock is set, or when the new centre is within the 0.0002 tolerance of
        /// the current valid pickup. Otherwise a PinPoint address is stored right away and then
        /// replaced with the geocoded text. The callback gets false on error and true on success.
        /// </summary>
        public async void OnRegionChangeCompleted(Position position, Action<bool> callback = null)
        {
            Logger.Debug("OnRegionChangeCompleted ==", position);
            if (ViewModel.IsReplaced)
            {
                return;
            }

            if (IsLockChangeCamera)
            {
                IsLockChangeCamera = false;
                return;
            }
            
            if (ActiveBooked.SrcAddress.IsAvailableAddress() && MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, position.Latitude, position.Longitude, 0.0002f))
            {
                Logger.Debug("OnRegionChangeCompleted hai điểm quá gần nhau");
                return;
            }
            
            BaAddress baAddress = new BaAddress
            {
                FormattedAddress = Strings.PinPoint,
                Name = Strings.PinPoint,
                Lat = position.Latitude.Float(),
                Lng = position.Longitude.Float()
            };
            
            ViewModel.UpdateLandmarkRouteVehicle(baAddress.Lat, baAddress.Lng);
            UpdateSourceAddress(baAddress);

            await new GetAddressController().OnSubscribe(new BaGeocodingRequest
            {
                Lat = baAddress.Lat,
                Lng = baAddress.Lng
            }).OnError((code, serialize) =>
            {
                callback?.Invoke(false);
            }).OnComplete(response =>
            {
                // The fragment may be replaced while the request is in flight. In that case the
                // late result is dropped so it cannot overwrite the address.
                if (ViewModel.IsReplaced)
                {
                    return;
                }
                string address = UiUtils.GetAddress(response);
                UpdateSourceAddress(new BaAddress
                {
                    FormattedAddress = !string.IsNullOrWhiteSpace(address) ? address : Strings.PinPoint,
                    Lat = baAddress.Lat,
                    Lng = baAddress.Lng
                });
                callback?.Invoke(true);
            });
        }

        /// <summary>
        /// Selects the route and the vehicle it yields, then refreshes near cars at the current
        /// pickup coordinates. The pickup itself is not changed.
        /// </summary>
        public void PressRouteTab(Route route)
        {
            ActiveBooked.SetRouteByAction(route, null);
            ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);
            UpdateViewPageWithVehicle(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, route.VehicleTypes);
        }
        private void UpdateViewPageWithVehicle(double lat, double lng, List<VehicleType> vehicleData)
        {
            Logger.Debug("UpdateViewPageWithVehicle =>>>>>", $"Tọa độ = ({lat},{lng})");
            // A null or empty vehicle list is handled as an area without service.
            if (vehicleData != null && !vehicleData.Empty())
            {
                RequestNearCarByTime(lat, lng);
            }
            else
            {
                ViewModel.ShowAlertView(BookHomeViewType.LandmarkNotSupport);
                NearCarRealtime?.Pause();
                MapManager.ClearMarkers();
            }
        }
        #endregion
        
        /// <summary>
        /// Validation failures show their own message and stop here. On success near-car polling is
        /// destroyed before the confirm fragment opens with no parameter.
        /// </summary>
        public void ShowConfirmFragment(bool isRequireDest = true)
        {
            if (!IsValidateBeforeToConfirm(isRequireDest))
            {
                return;
            }

            NearCarRealtime?.Destroy();
            ViewModel.NextFragment.ShowConfirmFragment(null);
        }

        /// <summary>
        /// Checks run in this order and stop at the first failure: valid pickup, pickup inside a
        /// served region, a chosen vehicle type, a destination when both the caller and the vehicle
        /// require one, and finally BookingUtils' near-distance check. Only the region failure uses
        /// a popup; the rest show toasts.
        /// </summary>
        private bool IsValidateBeforeToConfirm(bool isRequireDest = true)
        {
            if (!ActiveBooked.IsValidSrcAddress())
            {
                Toast.Show(Strings.AddressConfirmEmpty, ToastDuration.Short);
                return false;
            }
            
            if (IsOutRegion())
            {
                AbstractPopup baAlertPopup = UnitDialog.Get().SetMessage(Strings.FooterNotSupportAreAddress.Formats(ActiveBooked.SrcAddress.FormattedAddress));
                baAlertPopup.ShowAsync();
                return false;
            }
            
            if (ActiveBooked.VehicleType == null)
            {
                Toast.Show(Strings.SelectCarType, ToastDuration.Short);
                return false;
            }
            
            if (isRequireDest && ActiveBooked.VehicleType.IsRequireDestAddress() && !ActiveBooked.IsValidDstAddress())
            {
                Toast.Show(Strings.BookAddressToEmpty, ToastDuration.Short);
                return false;
            }
            
            return BookingUtils.IsValidateNearDistanceSrcToDst(ActiveBooked);
        }

        /// <summary>
        /// Asks ActiveBooked for the vehicles valid at the pickup coordinates. An empty list means
        /// the pickup is outside every served region.
        /// </summary>
        public bool IsOutRegion()
        {
            List<VehicleType> validVehicles = ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, null);
            if (validVehicles.Empty())
            {
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// The confirm fragment gets a BookNow callback. It returns to the booking page by its Id
        /// and then shows the view-car fragment.
        /// </summary>
        public void ShowConfirmOrderFragment()
        {
            if (!IsValidateOrderBeforeToConfirm())
            {
                return;
            }
            
            ViewModel.NextFragment.ShowConfirmFragment(new ConfirmFragmentParam
            {
                BookNow = item =>
                {
                    PageUtils.GoToPage(ViewModel.BookingPageViewModel.Id);
                    ViewModel.NextFragment.ShowViewCarFragment(ViewModel.BookingPageViewModel);
                }
            });
        }
        /// <summary>
        /// Stricter than the check above. It always requires a destination and rejects a
        /// destination at the pickup spot. It also requires Property.IsSupport, but it does not
        /// check vehicle type or region.
        /// </summary>
        public bool IsValidateOrderBeforeToConfirm()
        {
            Logger.Debug("IsValidateBeforeToConfirm SrcAddress: ", ActiveBooked.SrcAddress);
            if (!ActiveBooked.IsValidSrcAddress())
            {
                Toast.Show(Strings.AddressConfirmEmpty, ToastDuration.Short);
                return false;
            }

            if (!ActiveBooked.IsValidDstAddress())
            {
                Toast.Show(Strings.BookAddressToEmpty, ToastDuration.Short);
                return false;
            }
            
            if (MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng, 0.0002f))
            {
                // If DstAddress2 exists but is empty, the message names the first destination. If
                // DstAddress2 is null the expression yields false and the generic same-route
                // message is shown. Both paths reject.
                if (ActiveBooked.DstAddress2?.IsEmpty() ?? false)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint, ToastDuration.Short);
                    return false;
                }
                
                Toast.Show(Strings.ErrorSameRoute, ToastDuration.Short);
                return false;
            }
            
            if (!Property.IsSupport)
            {
                Toast.Show(Strings.BookNotSupportAre, ToastDuration.Short);
                return false;
            }
            return true;
        }
    }
}
