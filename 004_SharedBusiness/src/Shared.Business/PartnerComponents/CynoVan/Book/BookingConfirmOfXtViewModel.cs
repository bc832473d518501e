/*
 * A partner variant of the booking screen. It combines picking a destination with confirm-booking
 * state, and hands a chosen destination on to the confirm step. The constructor clears the active
 * booking's destination, builds the favourite-location and account commands, and sets up the
 * confirm property and the vertical padding. SetContent creates the BookingConfirmProcess, hides
 * the header, fills in the user's name and shows the quick-book notice. A destination picked from
 * a favourite location reaches UpdateToAddress, which either warns that the area is not supported
 * or opens the confirm fragment. A nested alert object controls IsQuickBookNotifyVisible and is
 * torn down in OnReplace.
 */
using System;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.CynoVan.Book.HowRoute;
using Shared.Business.PartnerComponents.CynoVan.Book.Reload;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Binary;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CynoVan.Book
{
    public class BookingConfirmOfXtViewModel : BookingFragmentViewModel, IBookingConfirmProcess
    {
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; protected set; }
        /// <summary>
        /// Set in SetContent. The promotion tap handler reads this when the tap happens, not when
        /// the handler is built, so it sees whichever instance SetContent created last.
        /// </summary>
        public BookingConfirmProcess BookingConfirmProcess { get; private set; }

        public BookingConfirmOfXtProperty SelfProperty { get; set; }

        private Thickness _paddingTop;

        public Thickness PaddingTop
        {
            get => _paddingTop;
            set => SetProperty(ref _paddingTop, value);
        }

        private Thickness _paddingBottom;

        public Thickness PaddingBottom
        {
            get => _paddingBottom;
            set => SetProperty(ref _paddingBottom, value);
        }

        private bool _isQuickBookNotifyVisible;

        public bool IsQuickBookNotifyVisible
        {
            get => _isQuickBookNotifyVisible;
            set => SetProperty(ref _isQuickBookNotifyVisible, value);
        }


        public BookingConfirmOfXtViewModel()
        {
            // The destination is cleared first, so the screen opens with no destination chosen
            // whatever the previous booking held.
            ActiveBooked.ResetDstAddress();
            SelfProperty = new BookingConfirmOfXtProperty
            {
                FavoriteLocationCommand = new DelegateCommand(() =>
                {
                    // The highlight-location page gets the current start address as both its
                    // default and current address. Its callback, BookCarWithFavouriteAddress,
                    // receives the entry the user picked.
                    PageMap.NavigationNextPage.ShowHighlightLocationPage(new HighlightLocationPageParams
                        {Callback = BookCarWithFavouriteAddress, DefaultAddress = ActiveBooked.SrcAddress, CurrentAddress = ActiveBooked.SrcAddress});
                }, 500),
                AccountCommand = new DelegateCommand(() => PageMap.NavigationNextPage.ShowAccountDetailPage(), 500)
            };
            InitConfirmBookingProperty();
            InitVerticalPadding();
        }

        protected virtual void InitConfirmBookingProperty()
        {
            // Virtual so a subclass can build a different confirm property. The `?.` in the
            // promotion lambda means a tap does nothing while ConfirmBookingProperty is still
            // null.
            ConfirmBookingProperty = new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() => ConfirmBookingProperty?.TappedPromotion(BookingConfirmProcess))
            }.InitVehicleType().UpdatePromotion();
        }

        private void InitVerticalPadding()
        {
            // Android gets a plain 8-unit top padding and no bottom padding. Other platforms add
            // the native safe-area insets: a top inset of 44 and a bottom inset of 34 give
            // PaddingTop (8, 52, 8, 8) and PaddingBottom (0, 0, 0, 34).
            if (AndroidVersion.Android)
            {
                PaddingTop = new Thickness(8);
                PaddingBottom = new Thickness(0);
                return;
            }

            var inset = NativeHelperService.Current.GetSafeAreaInset();
            PaddingTop = new Thickness(8, inset.Top + 8, 8, 8);
            PaddingBottom = new Thickness(0, 0, 0, inset.Bottom);
        }

        protected async void BookCarWithFavouriteAddress(AddressHistory itemData)
        {
            // Leaves the highlight-location page before the new destination is applied. When
            // FormatAddress is blank or whitespace, the address name is used as the formatted
            // address.
            PageMap.Back();
            ActiveBooked.DstAddress = new BaAddress
            {
                Name = itemData.AddressName,
                Lat = itemData.AddressLatitude,
                Lng = itemData.AddressLongitude,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.FormatAddress)
                    ? itemData.FormatAddress
                    : itemData.AddressName
            };
            UpdateToAddress(ActiveBooked.DstAddress);
        }

        public override void InitCenterMarker(bool isMoveMap)
        {
            CenterMarkerViewModel = new PinModelViewModel(this);
        }

        protected override void PaddingMap(double width, double height)
        {
            // The width and height arguments are ignored. The map's top padding is the view height
            // plus 10, and its bottom padding is fixed at 64.
            MapManager.SetPaddingMap(new Thickness(0, HeightView + 10, 0, 64));
        }

        protected override void SetContent()
        {
            // A new process is built on each SetContent, bound to the page view model and to this
            // instance as IBookingConfirmProcess.
            BookingConfirmProcess = new BookingConfirmProcess(BookingPageViewModel, this);
            base.SetContent();
            BookingPageViewModel.Header.SetHideHeader();
            UpdateFullName();

            ShowNotifyByFastBooking();
        }

        protected override void InitBookingFragmentNavigate(BookingFragmentParam param)
        {
            // The flags are checked in order, so BackFromViewCar wins when both are set. With
            // neither flag, the start-loaded default process is used.
            if (param.State.IsFlag(BookingFragmentByTrip.BackFromViewCar))
            {
                BookingFragmentProcessNone = new BookingConfirmOfXtProcessBackFromViewCar(this);
                return;
            }

            if (param.State.IsFlag(BookingFragmentByTrip.BookAgainFromHistory))
            {
                BookingFragmentProcessNone = new BookingConfirmOfXtProcessBookAgainFromHistory(this);
                return;
            }

            BookingFragmentProcessNone = InitBookingFragmentProcessStartLoaded();
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            // Refreshes the name when the view reappears, so a change made while another page was
            // shown is picked up.
            UpdateFullName();
        }

        private BookingConfirmOfXtBookFastAlert _fastAlert;

        private void ShowNotifyByFastBooking()
        {
            // The alert is created only once per view model. The constant chooses between the
            // timer variant and the plain variant.
            _fastAlert ??=
                Resources.Constants.BookingFragmentConstant.IsFastBookingAlertTimer
                    ? new BookingConfirmOfXtBookFastAlertByTimer(this)
                    : new BookingConfirmOfXtBookFastAlert(this);
            _fastAlert.ShowNotify();
        }

        protected override void OnReplace(MainViewModel mainViewModel)
        {
            _fastAlert.OnDestroy();
        }

        /// <summary>
        /// The plain alert shows the notice on every call and never hides it; its OnDestroy does
        /// nothing.
        /// </summary>
        private class BookingConfirmOfXtBookFastAlert
        {
            protected readonly BookingConfirmOfXtViewModel ViewModel;

            public BookingConfirmOfXtBookFastAlert(BookingConfirmOfXtViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void ShowNotify()
            {
                ViewModel.IsQuickBookNotifyVisible = true;
            }

            public virtual void OnDestroy()
            {
            }
        }

        private class BookingConfirmOfXtBookFastAlertByTimer : BookingConfirmOfXtBookFastAlert
        {
            private System.Timers.Timer _timeoutHandler;

            public BookingConfirmOfXtBookFastAlertByTimer(BookingConfirmOfXtViewModel viewModel) : base(viewModel)
            {
                _timeoutHandler = new System.Timers.Timer();
            }

            public override void ShowNotify()
            {
                // Shows the notice only while the active booking is flagged as first-time, then
                // clears that flag so later SetContent calls skip it. Hiding is scheduled through
                // PostDelayed with a delay of 10000.
                if (!ViewModel.ActiveBooked.IsFirstTime)
                {
                    return;
                }

                ViewModel.ActiveBooked.IsFirstTime = false;
                ViewModel.IsQuickBookNotifyVisible = true;
                _timeoutHandler.PostDelayed(() => ViewModel.IsQuickBookNotifyVisible = false, 10000);
            }

            public override void OnDestroy()
            {
                // Closes the timer when this view model is replaced.
                _timeoutHandler?.Close();
            }
        }

        private void UpdateFullName()
        {
            // Falls back to the phone number when the user's name is null, empty or whitespace.
            SelfProperty.FullName = !string.IsNullOrWhiteSpace(SessionStore.User.Name)
                ? SessionStore.User.Name
                : SessionStore.User.Phone;
        }

        protected override void InitBookingFragmentProperty()
        {
            // The source-address tap opens ShowViewSFromAddress. The route notification starts
            // hidden, and the my-location view runs TapMyLocationExecute.
            Property = new BookingFragmentProperty
            {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
                RouteNotification = new LabelViewModel {IsVisible = false},
                MyLocationViewModel = new ViewViewModel(async () => await TapMyLocationExecute(), 500)
            };
        }

        protected override AddressLayoutViewModel InitToAddressVm()
        {
            // Tapping opens ShowViewSToAddress. The right-hand button has a command but starts
            // hidden.
            return new AddressLayoutViewModel(ShowViewSToAddress)
            {
                RightCommand = new DelegateCommand(RightToAddressExecute, 500),
                IsVisibleRight = false
            };
        }

        protected override void InitBookingByRoute()
        {
            // Reads Property, so this depends on InitBookingFragmentProperty having already built
            // it.
            BookingByRoute = new BookingNowFragmentByRouteOfXt(this);
            Property.BookingButton = BookingByRoute.BookingButton;
        }

        protected override void InitRightToLeftView()
        {
        }

        protected override void RenderFooterView()
        {
        }

        public override void UpdateToAddress(BaAddress address)
        {
            // The address text and end marker are updated before the region check, so an
            // out-of-region destination still shows on the map. The warning message is formatted
            // with the source address, and returning keeps the user on this screen.
            Property.SetToAddressText(UiUtils.GetDisplayAddress(address));
            MapManager.DrawEndMarker(address);
            if (BookingProcess.IsOutRegion())
            {
                UnitDialog
                    .Get()
                    .SetMessage(StringExtender.Formats(Strings.FooterNotSupportAreAddress,
                        ActiveBooked.SrcAddress.FormattedAddress))
                    .ShowAsync();
                return;
            }

            BookingProcess.ShowConfirmFragment(true);
        }
    }

    /// <summary>
    /// Holds the header bindings. FullName raises change notifications through SetProperty; the two
    /// commands are plain properties set once by the view model.
    /// </summary>
    public class BookingConfirmOfXtProperty : BindableBase
    {
        private string _fullName;

        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        public DelegateCommand FavoriteLocationCommand { get; set; }
        public DelegateCommand AccountCommand { get; set; }
    }
}
