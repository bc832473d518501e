/*
 * Drives the booking confirmation screen. The view model builds the confirm-only properties
 * (promotion, call button, vehicle type, note and route notification) and the address panels.
 * Address changes, my-location taps and booking attempts lead into a price and promotion-code
 * check. That check turns a movable center marker into a fixed pin, then passes a
 * PriceAndSaleOffCodeParam to BookingConfirmProcess, which is created in SetContent, so the check
 * needs SetContent to have run. A successful check puts the header into its close state, which
 * makes the back button clear the destination instead of leaving the screen.
 */
using System;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Binary;
using Shared.Business.Utilities;
using Shared.Core.MVVM;
using Shared.Business.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.BookConfirm.HowRoute;
using Shared.Business.Components.Home.BookConfirm.Reload;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Form;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Resources;

namespace Shared.Business.Components.Home.BookConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragment : MainGrid
    {
        private void __InitComponentRuntime()
        {
            // Loads this grid's XAML markup into the instance at runtime, in place of generated
            // InitializeComponent code.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Shared.Business.Components.Home.BookConfirm.BookingConfirmFragment));
        }
    }

    public partial class BookingConfirmFragmentViewModel : BookingFragmentViewModel, IBookingConfirmProcess
    {
        /// <summary>
        /// Confirm-only state built once in the constructor; RightToAddressExecute resets its
        /// vehicle type model when the destination is cleared.
        /// </summary>
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; set; }

        /// <summary>
        /// Null until SetContent runs, so the promotion tap handler hands null to TappedPromotion
        /// if it fires earlier.
        /// </summary>
        public BookingConfirmProcess BookingConfirmProcess { get; private set; }

        public BookingConfirmFragmentViewModel() : base()
        {
            // The fluent chain runs after the base constructor, so ActiveBooked is already
            // available for the note text; each step returns the property for the next call.
            ConfirmBookingProperty = InitConfirmBookingProperty()
                .InitVehicleType()
                .UpdatePromotion()
                .UpdateNote(ActiveBooked.Comment)
                .UpdateRouteNotification()
                .InitActiveVehicleTypeModel();
        }

        protected override void SetContent()
        {
            BookingConfirmProcess = new BookingConfirmProcess(BookingPageViewModel, this);
            base.SetContent();
        }

        protected virtual ConfirmBookingFragmentProperty InitConfirmBookingProperty()
        {
            return new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() =>
                {
                    // The null check is needed because ConfirmBookingProperty is assigned only
                    // after the whole constructor chain has returned.
                    ConfirmBookingProperty?.TappedPromotion(BookingConfirmProcess);
                }),
                CallButton = new LabelViewModel(() =>
                {
                    ConfirmBookingProperty?.CallCompany(base.NextFragment);
                })
            }.InitVehicleType();
        }


        public override void InitCenterMarker(bool isMoveMap)
        {
            // The public overload always passes false for the region-change lock; only the price
            // check asks for a locked pin.
            InitCenterMarker(isMoveMap, false);
        }

        /// <summary>
        /// A false isMoveMap gives a pin marker, and isNotRegionChange sets its LockCameraIdled
        /// flag; a true isMoveMap gives a center image marker and ignores the flag.
        /// </summary>
        private void InitCenterMarker(bool isMoveMap, bool isNotRegionChange)
        {
            if (!isMoveMap)
            {
                CenterMarkerViewModel = new PinModelViewModel(this)
                {
                    LockCameraIdled = isNotRegionChange
                };
            }
            else
            {
                CenterMarkerViewModel = new CenterImageViewModel(this);
            }
        }

        protected override void InitBookingFragmentProperty()
        {
            // Rebuilds the whole panel set. The route notification has no tap action and starts
            // hidden; the my-location view awaits TapMyLocationExecute, which can trigger a
            // re-price.
            Property = new BookingFragmentProperty
            {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
                RouteNotification = new LabelViewModel(null)
                {
                    IsVisible = false
                },
                MyLocationViewModel = new ViewViewModel(async () =>
                {
                    await TapMyLocationExecute();
                })
            };
        }

        /// <summary>
        /// The destination panel hides its right button at first; its right command passes the
        /// re-price callback so a change made there also refreshes the price.
        /// </summary>
        protected override AddressLayoutViewModel InitToAddressVm() => new AddressLayoutViewModel(ShowViewSToAddress)
        {
            RightCommand = new DelegateCommand(() =>
            {
                Property.TapRightDstAddressExecute(MapManager, ActiveBooked, CheckPriceAndSaleOffCodeChangeAddress);
            }),
            IsVisibleRight = false,
            LeftIcon = "\uF3C5",
            RightIcon = "\uF067",
            LeftIconOver = string.Empty
        };

        protected override void ShowViewSToAddress()
        {
            // The end marker is drawn at ActiveBooked.DstAddress and labelled with the chosen
            // address name, then the price is checked again.
            BookingUtils.SearchToAddress(address =>
            {
                Property.SetDstAddressTextAndRightIcon(UiUtils.GetDisplayAddress(address, string.Empty));
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, name: address.Name, Property.DstAddressVm.Marker);
                CheckPriceAndSaleOffCodeChangeAddress();
            });
        }

        /// <summary>
        /// The second destination stays hidden until shown. Tapping it opens a search, and its
        /// right command removes it; both paths re-price through the same callback.
        /// </summary>
        protected override AddressLayoutViewModel InitToAddressVm2() => new AddressLayoutViewModel(() =>
        {
            Property.ShowSearchDstAddress2(MapManager, ActiveBooked, CheckPriceAndSaleOffCodeChangeAddress);
        })
        {
            RightCommand = new DelegateCommand(() =>
            {
                Property.RemoveDstAddress2Execute(MapManager, ActiveBooked, CheckPriceAndSaleOffCodeChangeAddress);
            }),
            IsVisible = false
        };

        protected override void InitBookingByRoute()
        {
            // The booking button comes from the by-route helper, so Property only shows the
            // helper's button.
            BookingByRoute = new BookingConfirmFragmentByRoute(this);
            Property.BookingButton = BookingByRoute.BookingButton;
        }

        protected override void InitBookingFragmentNavigate(BookingFragmentParam param)
        {
            // Flags are checked in order: BackFromViewCar wins over BookAgainFromHistory if both
            // are set; with neither, the start-loaded process is used.
            if (param.State.IsFlag(BookingFragmentByTrip.BackFromViewCar))
            {
                BookingFragmentProcessNone = new BookingConfirmProcessBackFromViewCar(this);
            }
            else if (param.State.IsFlag(BookingFragmentByTrip.BookAgainFromHistory))
            {
                BookingFragmentProcessNone = new BookingConfirmProcessBookAgainFromHistory(this);
            }
            else
            {
                BookingFragmentProcessNone = InitBookingFragmentProcessStartLoaded();
            }
        }

        protected override BookingFragmentProcessNone InitBookingFragmentProcessStartLoaded()
        {
            // Also called from RightToAddressExecute to return the screen to its start-loaded
            // process after the destination is cleared.
            return new BookingConfirmProcessStartLoaded(this);
        }

        /// <summary>
        /// The empty body means this screen adds no right-to-left view here.
        /// </summary>
        protected override void InitRightToLeftView()
        {

        }

        /// <summary>
        /// The empty body means no footer is rendered here.
        /// </summary>
        protected override void RenderFooterView()
        {
        }

        protected override void ShowViewSFromAddress()
        {
            // The source address is always updated, but re-pricing is skipped until a valid
            // destination exists.
            BookingUtils.SearchFromAddress(address =>
            {
                UpdateFromAddress(address);
                if (!ActiveBooked.IsValidDstAddress())
                {
                    return;
                }
                CheckPriceAndSaleOffCodeChangeAddress();
            });
        }

        /// <summary>
        /// The promotion is reset before the awaited check, so the new price request runs without
        /// the earlier promotion.
        /// </summary>
        public async override void UpdateToAddress(BaAddress address)
        {
            Property.SetToAddressText(UiUtils.GetDisplayAddress(address, string.Empty));
            MapManager.DrawEndMarker(address, name: address.Name, Property.DstAddressVm.Marker);
            ResetPromotionByUpdateToAddress();
            await CheckPriceAndSaleOffCode(PromotionActionType.Normal, isChangeAddress: true);
        }

        protected virtual void ResetPromotionByUpdateToAddress()
        {
            // A virtual hook so a subclass can change what a destination change clears.
            ActiveBooked.ResetPromotion();
        }

        // Start Confirm Price Async
        protected async Task CheckPriceAndSaleOffCode(PromotionActionType type, bool isChangeAddress = false)
        {
            // In movable-center mode the center marker is replaced by a locked pin, and the start
            // marker is drawn at the source before the request.
            if (CenterMarkerViewModel.IsMoveMap)
            {
                InitCenterMarker(false, true);
                CenterMarkerViewModel.DrawStartMarker(ActiveBooked.SrcAddress.Position);
            }
            await RequestPriceAndSaleOffCode(type, isChangeAddress);
        }

        protected async void CheckPriceAndSaleOffCodeChangeAddress()
        {
            await CheckPriceAndSaleOffCode(PromotionActionType.Normal, true);
        }

        /// <summary>
        /// A waiting dialog is shown during the request. CallSuccess gets false when no route was
        /// produced and shows a short toast; true puts the header into its close state.
        /// </summary>
        public async Task RequestPriceAndSaleOffCode(PromotionActionType type, bool isChangeAddress = false)
        {
            var param = new PriceAndSaleOffCodeParam
            {
                IsWaitingDialog = true,
                IsChangeAddress = isChangeAddress,
                PromotionActionType = type,
                CallSuccess = b =>
                {
                    if (!b)
                    {
                        Toast.Show(Shared.Core.Resources.Strings.BookPolylineNull, Shared.Core.Constant.ToastDuration.Short);
                    }
                    else
                    {
                        BookingPageViewModel.Header.SetCloseHeader();
                    }
                }
            };
            await BookingConfirmProcess.CheckPriceAndSaleOffCodeAsync(param);
        }

        protected virtual CheckPriceAndSaleOffCodeRequestV5 GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType type = PromotionActionType.Normal, string code = null)
        {
            // A virtual hook that by default delegates to BookingUtils with the same type and
            // code.
            return BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(type, code);
        }


        // end Confirm Price Async

        protected override void RightToAddressExecute()
        {
            // Clears the destination: map, stored addresses, text and vehicle model first, then
            // rebuilds the center marker from BookingConfig, resets the process and recenters on
            // the source without reloading it.
            MapManager.Clear();
            ActiveBooked.ResetDstAddress();
            Property.SetToAddressText(Shared.Core.Resources.Strings.BookSelectedAddressToBtn);
            Property.ClearDstAddress2(ActiveBooked);
            ConfirmBookingProperty.InitActiveVehicleTypeModel();
            InitCenterMarker(BookingConfig.IsMoveMap);
            BookingFragmentProcessNone = InitBookingFragmentProcessStartLoaded();
            CenterMarkerViewModel.DrawStartMarker(ActiveBooked.SrcAddress.Position);
            CenterMarkerViewModel.MoveCenterCameraNotLoadSrcAddress(ActiveBooked.SrcAddress.Position);
        }

        public override bool OnBackButtonPressed()
        {
            // In the close state, back restores the header and clears the destination, returning
            // true so the screen stays open.
            if (BookingPageViewModel.Header.NavigationType == NavigationType.Close)
            {
                BookingByTheme.SetHeaderView();
                RightToAddressExecute();
                return true;
            }
            // Otherwise the comment, promotion and other-user data are cleared before the base
            // handles the back press.
            ActiveBooked.ResetComment();
            ActiveBooked.ResetPromotion();
            ActiveBooked.ResetOtherUser();
            return base.OnBackButtonPressed();
        }

        public virtual async void ProcessBeforeWaitCar(ActionBookCarEnum carEnum)
        {
            // Only NoPrice leads to a fresh price check; other results need no action here.
            if (carEnum == ActionBookCarEnum.NoPrice)
            {
                await CheckPriceAndSaleOffCode(PromotionActionType.Normal, isChangeAddress: true);
            }
        }

        public virtual bool IsValidateBookingTrip(ScheduleOrder t = null)
        {
            // Booking is refused when a valid destination lies within the 0.0002F tolerance of the
            // source by MapUtils.IsBetweenLatLng. An invalid destination passes this check.
            if (ActiveBooked.IsValidDstAddress() && MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng, 0.0002F))
            {
                // The toast depends on DstAddress2: the first-destination message when it exists
                // and is empty, the same-route message when it is null or filled.
                if (ActiveBooked.DstAddress2?.IsEmpty() ?? false)
                {
                    Toast.Show(Shared.Core.Resources.Strings.FirstDestinationIsTheSameAsStartPoint, Shared.Core.Constant.ToastDuration.Short);
                    return false;
                }
                Toast.Show(Shared.Core.Resources.Strings.ErrorSameRoute, Shared.Core.Constant.ToastDuration.Short);
                return false;
            }
            return true;
        }

        public void BookingTrip(ScheduleOrder t = null)
        {
            if (!IsValidateBookingTrip(t))
            {
                return;
            }
            // Realtime nearby-car updates stop before booking starts; ProcessBeforeWaitCar is
            // passed as the callback that decides on re-pricing.
            BookingProcess.StopNearCarRealtime();
            BookingConfirmProcess.ActionBookCar(ProcessBeforeWaitCar);
        }

        protected async override Task<Position> TapMyLocationExecute()
        {
            Position p = await base.TapMyLocationExecute();
            // After the base moves to the current position, the price is checked again only when a
            // destination is set; the position is returned either way.
            if (ActiveBooked.IsValidDstAddress())
            {
                await CheckPriceAndSaleOffCode(PromotionActionType.Normal, isChangeAddress: true);
            }
            return p;
        }

    }
}
