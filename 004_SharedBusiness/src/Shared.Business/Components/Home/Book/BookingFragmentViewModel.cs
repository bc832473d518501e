/*
 * Drives the map booking screen by building the address-field view models and a center marker,
 * then choosing theme, route and layout-direction helpers that work on the shared Property object.
 * The constructor prepares Property and the marker. UpdateParam sets BookingFragmentProcessNone,
 * which SetContent calls into, so UpdateParam has to run before SetContent. SetContent then builds
 * the BookingProcess, theme and route helpers, applies the layout direction and handles any
 * pending navigation. Camera-idle and location-change events go to CenterMarkerViewModel, while
 * network state and appear/disappear go to BookingProcess. Progress flags are kept as bits in
 * _firstState.
 */
using System;
using System.Threading.Tasks;
using MagicGradients;
using Shared.Business.Config;
using Shared.Business.Storage.Bo;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Constant = Shared.Business.Storage.Constant;
using ParameterStoreKey = Shared.Business.Storage.Constant.ParameterStoreKey;
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.Book.HowTheme;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Utilities;
using Shared.Core.Binary;
using Shared.Core.Log;
using Shared.Core.Network;
using Shared.Core.Resources;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Components.Search;
using Shared.Core.JLocation;
using Xamarin.Essentials;
using SessionStore = Shared.Business.Storage.SessionStore;
using Shared.Business.Storage;
using Shared.Business.Models.Extender;

namespace Shared.Business.Components.Home.Book {
    public class BookingFragmentViewModel : MainViewModel {
        public BookingProcess BookingProcess { get; set; }
        private LeftToRightView _leftToRightView;
        private CenterImageViewModel _centerMarkerViewModel;
        /// <summary>
        /// Bit set of BookingFragmentFirstState flags; 0 means none set yet. PaddingMap makes the
        /// first-resize map move happen once, and AutoMoveLocation records that a source address
        /// was chosen.
        /// </summary>
        protected int _firstState = 0;
        public CenterImageViewModel CenterMarkerViewModel {
            get => _centerMarkerViewModel;
            set => SetProperty(ref _centerMarkerViewModel, value);
        }

        protected BookingFragmentProcessNone BookingFragmentProcessNone;
        protected BookingFragmentByTheme BookingByTheme { get; set; }
        protected BookingFragmentByRoute BookingByRoute { get; set; }
        public BookingPageConfig BookingConfig { get; }
        public BookingFragmentParam Param { get; set; }
        public BookingFragmentProperty Property { get; set; }
        public DelegateCommand AnimationFailure { get; set; }
        private bool _isHotlineVisible;
        public bool IsHotlineVisible {
            get => _isHotlineVisible;
            set => SetProperty(ref _isHotlineVisible, value);
        }
        public DelegateCommand CallCompanyCommand { get; }

        /// <summary>
        /// BookingConfig must be read before InitBookingFragmentViewModel, because InitCenterMarker
        /// uses BookingConfig.IsMoveMap.
        /// </summary>
        public BookingFragmentViewModel() {
            BookingConfig = ConfigParam.GetBookingPageConfig();
            InitBookingFragmentViewModel();
            CallCompanyCommand = new DelegateCommand(OnCallCompany);
            LocationUpdateChanged.StartLocationUpdateWhenDisconnect();
            IsHotlineVisible = ConfigParam.GetDashboardConfig().IsHotline;
            AnimationFailure = new DelegateCommand(PhoneCall_OnFailure);
        }

        private void OnCallCompany() {
            PageMap.ShowCallPopup();
        }

        private void InitBookingFragmentViewModel() {
            InitBookingFragmentProperty();
            InitCenterMarker(BookingConfig.IsMoveMap);
        }

        /// <summary>
        /// Only the address fields, route notice and my-location button are built here;
        /// BookingButton, ShoppingCardView and SelectCompanyButton are filled in later by
        /// UpdateViewWhenChangedRoute during SetContent. The route notice stays hidden until a
        /// route supplies text.
        /// </summary>
        protected virtual void InitBookingFragmentProperty() {
            Property = new BookingFragmentProperty {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                RouteNotification = new LabelViewModel(null) {
                    IsVisible = false
                },
                MyLocationViewModel = new ViewViewModel(async () => await TapMyLocationExecute()),
            };
        }

        protected virtual AddressLayoutViewModel InitToAddressVm() {
            return new AddressLayoutViewModel(ShowViewSToAddress) {
                RightCommand = new DelegateCommand(RightToAddressExecute),
                IsVisibleRight = false
            };
        }
        protected virtual AddressLayoutViewModel InitToAddressVm2() {
            return null;
        }
        /// <summary>
        /// Both layouts only swap the horizontal alignment of the my-location and booking buttons.
        /// This reads Property.BookingButton, so it must run after InitBookingByRoute.
        /// </summary>
        protected virtual void InitRightToLeftView() {
            _leftToRightView = Storage.SessionStore.Option.IsRight2Left ? new RightToLeftView(this) : new LeftToRightView(this);
            _leftToRightView.SetContent();
        }

        /// <summary>
        /// A movable map uses CenterImageViewModel; otherwise PinModelViewModel, which is assigned
        /// to the same property.
        /// </summary>
        public virtual void InitCenterMarker(bool isMoveMap) {
            CenterMarkerViewModel = isMoveMap ? new CenterImageViewModel(this) : new PinModelViewModel(this);
        }

        public void UpdateParam(BookingFragmentParam param) {
            // A null param falls back to a trip starting at Start.
            Param = param ?? new BookingFragmentParam(Storage.Constant.BookingFragmentByTrip.Start);
            InitBookingFragmentNavigate(Param);
        }

        protected virtual void InitBookingFragmentNavigate(BookingFragmentParam param) {
            BookingFragmentProcessNone = InitBookingFragmentProcessStartLoaded();
        }
        protected virtual BookingFragmentProcessNone InitBookingFragmentProcessStartLoaded() {
            return new BookingFragmentProcessStartLoaded(this);
        }
        protected override void SetContent() {
            // The order matters: the route helper created in UpdateViewWhenChangedRoute must exist
            // before InitRightToLeftView reads its button and before SetContentByNavigation may
            // call BookingTrip.
            MapManager.Clear();
            MapManager.CompassEnabled = false;
            BookingPageViewModel.ViewCarTcpProcess = null;

            BookingProcess = CreateBookingProcess();
            BookingByTheme = AppThemeConfigUtils.IsDashboard || AppThemeConfigUtils.IsWeldeMex
                ? new BookingFragmentByThemeOfDashBoard(this)
                : new BookingFragmentByTheme(this);
            BookingByTheme.SetHeaderView();
            UpdateViewWhenChangedRoute();
            InitRightToLeftView();

            BookingFragmentProcessNone.SetContent();
            SetContentByNavigation();
        }

        protected virtual void SetContentByNavigation() {
            // When the stored FragmentBookingView flags include ConfirmOrder, the key is removed
            // so the request is handled once. The saved order is taken out and booked again, and
            // the route notice is skipped.
            if (BitUtils.IsFlag(ParameterStore.Get<FragmentMap>(ParameterStoreKey.FragmentBookingView, false),
                FragmentMap.ConfirmOrder)) {
                ParameterStore.Remove<FragmentMap>(ParameterStoreKey.FragmentBookingView);
                var scheduleOrder = ParameterStore.GetAndRemove<ScheduleOrder>(ParameterStoreKey.OldOrder);
                BookingByRoute.BookingTrip(scheduleOrder);
                return;
            }

            if (ActiveBooked.Route == null) {
                return;
            }
            // GetAndRemove means the back-route advertisement shows at most once per stored
            // request, and only with the IsSolsaza option.
            if (SessionStore.Option.IsSolsaza && ParameterStore.GetAndRemove<bool>(ParameterStoreKey.BackRouteAdvertisePopup)) {
                BackRouteAdvertiseModal.Show();
            }
            UpdateNotifyContentByRoute();
        }

        protected virtual void UpdateNotifyContentByRoute() {
            // The early return leaves the notice unchanged when there is no notice view or the
            // content is blank, so past it the notice always becomes visible. For example, "Rain"
            // is shown as " Rain" with a leading space.
            if (Property.RouteNotification == null || string.IsNullOrWhiteSpace(ActiveBooked.Route?.RouteOption?.NotifyContent)) {
                return;
            }
            string notifyContent = ActiveBooked.Route.RouteOption.NotifyContent;
            Property.RouteNotification.IsVisible = !string.IsNullOrWhiteSpace(notifyContent);
            if (Property.RouteNotification.IsVisible) {
                Property.RouteNotification.Text = " " + notifyContent;
            }
        }

        /// <summary>
        /// Delivery routes pick the multi-order helper when the order-trip config allows several
        /// orders, and the single one otherwise. Any other route gets the plain helper. The
        /// helper's button and cart view are copied into Property so the bound UI follows whichever
        /// helper is current.
        /// </summary>
        protected virtual void InitBookingByRoute() {
            if (RouteUtils.IsDelivery) {
                if (ConfigParam.GetOrderTripConfig().IsMultiOrder) {
                    BookingByRoute = new BookingFragmentByRouteOfDeliveryMulti(this);
                }
                else {
                    BookingByRoute = new BookingFragmentByRouteOfDelivery(this);
                }
            } else {
                BookingByRoute = new BookingFragmentByRoute(this);
            }
            Property.BookingButton = BookingByRoute.BookingButton;
            Property.ShoppingCardView = BookingByRoute.ShoppingCardView;
        }

        public void UpdateEstimateNearTime(int time) {
            // A positive time is shown as its number, for example 5 gives "5"; 0 or a negative
            // value clears the title.
            Property.BookingButton.Title = time > 0 ? time.ToString() : string.Empty;
        }

        protected virtual void InitTopRightView() {
            Property.SelectCompanyButton = NextFragment.BookingTopRightView;
        }

        public void UpdateViewWhenChangedRoute() {
            InitBookingByRoute();
            InitTopRightView();
        }

        public override ICameraIdledEvent GetCameraIdledEvent() {
            return CenterMarkerViewModel;
        }
        private BookingProcess CreateBookingProcess() {
            return new BookingProcess(this);
        }
        /// <summary>
        /// The handler waits 500 ms before padding the map. Only the first call then moves the map
        /// and sets the PaddingMap flag; later size changes only re-pad.
        /// </summary>
        protected override async void SizeChanged(double width, double height) {
            Logger.Debug($"BookingFragmentViewModel SizeChanged topHeightxbottomHeight== {width}x{height}");
            await Task.Delay(500);
            PaddingMap(width, height);
            if (BookingFragmentFirstState.PaddingMap.IsFlag(_firstState)) {
                return;
            }
            BookingFragmentProcessNone.MoveMapWhenSizeChanged();
            BookingFragmentFirstState.PaddingMap.AddFlag(ref _firstState);
        }

        protected virtual void PaddingMap(double width, double height) {
            // Bottom padding is the reported height plus 10, so a height of 200 gives 210 and
            // keeps the map centre above the footer.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height + 10));
        }
        protected virtual void RenderFooterView() {
            BookingByTheme.RenderGrid();
        }

        public override Action<Position> GetActionLocationChanged() {
            return CenterMarkerViewModel.GetActionLocationChanged();
        }
        protected virtual void RightToAddressExecute() {
            // The destination label is reset to the select-address prompt only after
            // ClearDstAddress runs its callback.
            BookingProcess.ClearDstAddress(() => {
                Property.SetToAddressText(Strings.BookSelectedAddressToBtn);
            });
        }
        protected virtual void ShowViewSFromAddress() {
            BookingUtils.SearchFromAddress(UpdateFromAddress, FavoriteSearch.None);
        }

        /// <summary>
        /// Sets the AutoMoveLocation flag and draws the start marker at the chosen address. The
        /// camera moves to ActiveBooked.SrcAddress, and the route and vehicle data are refreshed
        /// for the chosen address's coordinates.
        /// </summary>
        protected virtual void UpdateFromAddress(BaAddress address) {
            Property.SetFromAddressText(UiUtils.GetDisplayAddress(address));
            BookingFragmentFirstState.AutoMoveLocation.AddFlag(ref _firstState);
            CenterMarkerViewModel.DrawStartMarker(address.Position);
            MapManager.MoveCameraToMyLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            UpdateLandmarkRouteVehicle(address.Lat, address.Lng);
        }
        protected virtual void ShowViewSToAddress() {
            BookingUtils.SearchToAddress(UpdateToAddress, FavoriteSearch.None);
        }
        protected virtual async Task<Position> TapMyLocationExecute() {
            Logger.Debug("TapMyLocationExecute BearCamera >>>");
            // If GPS cannot be enabled, location settings are opened and the current source
            // position is returned without moving the camera.
            if (!await FuseLocationService.EnableGps()) {
                FuseLocationService.OpenLocationSettings();
                return ActiveBooked.SrcAddress.Position;
            }
            await MapManager.BearCamera(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            Position positon = ActiveBooked.SrcAddress.Position;
            // When SessionStore.IsOrigin() is false, the cached current location is used.
            // Otherwise the method waits for a fresh fix and keeps it, also saving it as
            // LastLocation, unless that fix is itself at the origin; in that case the source
            // address position stays.
            if (!SessionStore.IsOrigin()) {
                positon = SessionStore.CurrentLocation;
}else {
                var location = await FuseLocationService.GetLocationWaitingAsync();
                if (!location.IsOrigin()) {
                    positon = new Position(location.Latitude, location.Longitude);
                    SessionStore.LastLocation = location;
                }
            }
            Logger.Debug("TapMyLocationExecute BookingPageViewModel.MapZoom >>>", BookingPageViewModel.MapZoom);
            CenterMarkerViewModel.TapMyLocationExecute(positon, BookingPageViewModel.MapZoom);
            return positon;
        }

        /// <summary>
        /// The route helper decides whether the point is in a served region. If it is not, the step
        /// content is hidden; if it is, the footer is re-rendered. Its result is returned either
        /// way.
        /// </summary>
        public bool UpdateLandmarkRouteVehicle(double lat, double lng) {
            bool isCompare = BookingByRoute.UpdateLandmarkRouteVehicle(lat, lng);
            if (!isCompare) {
                UpdateWhenOutRegion();
                return isCompare;
            }
            RenderFooterView();
            return isCompare;
        }
        protected virtual void UpdateWhenOutRegion() {
            Property.ShowStepContent = false;
        }

        public override bool OnBackButtonPressed() {
            return BookingByTheme.OnBackButtonPressed();
        }

        public void ShowAlertView(BookHomeViewType type) {
            // Any value other than the enum default turns the support view on.
            Property.IsSupport = type != default(BookHomeViewType);
        }
        public override INetworkConnectionState GetNetworkConnectionState() {
            return BookingProcess;
        }

        public void UpdateRecentAddress(AddressHistory addressHistory) {
            if (addressHistory == null) {
                return;
            }
            // Builds the destination from a history entry and draws its end marker, but unlike
            // UpdateToAddress it does not start a booking trip.
            ActiveBooked.DstAddress = new BaAddress {
                Name = addressHistory.AddressName,
                FormattedAddress = addressHistory.FormatAddress,
                Lat = addressHistory.AddressLatitude,
                Lng = addressHistory.AddressLongitude,
            };
            Property.SetToAddressText(UiUtils.GetDisplayAddress(ActiveBooked.DstAddress));
            MapManager.DrawEndMarker(ActiveBooked.DstAddress);
        }
        public virtual void UpdateToAddress(BaAddress address) {
            Property.SetToAddressText(UiUtils.GetDisplayAddress(address));
            MapManager.DrawEndMarker(address);
            // null means no earlier scheduled order is carried over, unlike the ConfirmOrder path
            // in SetContentByNavigation.
            BookingByRoute.BookingTrip(null);
        }

        public override void OnAppearView() {
            BookingProcess.OnAppearView();
        }

        public override void OnDisappearView() {
            BookingProcess.OnDisappearView();
        }
        /// <summary>
        /// Runs through AnimationFailure and hides the hotline button for the rest of this view
        /// model's life.
        /// </summary>
        private void PhoneCall_OnFailure() {
            IsHotlineVisible = false;
        }

        /// <summary>
        /// Left-to-right layout, with my-location at the start and the booking button at the end;
        /// RightToLeftView overrides SetContent to mirror both.
        /// </summary>
        private class LeftToRightView {
            protected BookingFragmentViewModel ViewModel { get; }
            public BookingFragmentProperty Property => ViewModel.Property;
            public LeftToRightView(BookingFragmentViewModel viewModel) {
                ViewModel = viewModel;
            }
            public virtual void SetContent() {
                Property.MyLocationViewModel.HorizontalOptions = LayoutOptions.StartAndExpand;
                Property.BookingButton.HorizontalOptions = LayoutOptions.EndAndExpand;
            }
        }

        private class RightToLeftView : LeftToRightView {
            public RightToLeftView(BookingFragmentViewModel viewModel) : base(viewModel) {
            }
            public override void SetContent() {
                Property.MyLocationViewModel.HorizontalOptions = LayoutOptions.EndAndExpand;
                Property.BookingButton.HorizontalOptions = LayoutOptions.StartAndExpand;
            }
        }
    }
}
