/*
 * Drives the G7V2 booking confirm screen: a header with avatar and logo, a promotion badge, a list
 * of routes for the active region, favourite addresses, and source/destination pickers. The
 * constructor clears the destination and builds each sub-model, and the route and favourite
 * helpers write back into this view model's bindable properties. SetContent creates a fresh
 * BookingConfirmProcess, reloads routes, and fetches the voucher count in the background.
 * OnAppearView refreshes the avatar and favourites and requests the device location. An address
 * chosen in a search page or from favourites is written into SessionStore.ActiveBooked and then
 * leads to ShowConfirmFragment. The navigation state decides which fragment process strategy is
 * used.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Search;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Controller;
using Shared.Core;
using Shared.Core.Binary;
using Shared.Core.Constant;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System;
using System.Threading.Tasks;
using Shared.Core.Dialog;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Limousine;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2ViewModel : Components.Home.Book.BookingFragmentViewModel, IBookingConfirmProcess
    {
        /// <summary>
        /// Fills RoutesList and handles route taps; it reads RoutesList through this view model
        /// when it needs it, so the list must exist before ReloadRoute runs.
        /// </summary>
        private readonly BookingConfirmOfG7V2RouteProcess _routeProcess;
        private readonly FavouriteAddressProcess _favouriteAddressProcess;

        #region Properties

        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; set; }

        public BookingConfirmProcess BookingConfirmProcess { get; set; }

        public BookingConfirmOfG7Property SelfProperty { get; set; }

        private BindableLayoutViewViewModel<RoutesModel> _routesList;
        public BindableLayoutViewViewModel<RoutesModel> RoutesList
        {
            get => _routesList;
            set => SetProperty(ref _routesList, value);
        }

        private SfListViewViewModel<FavoriteAddressModel> _favouriteAddressVm;

        public SfListViewViewModel<FavoriteAddressModel> FavouriteAddressVm
        {
            get => _favouriteAddressVm;
            set => SetProperty(ref _favouriteAddressVm, value);
        }

        private DelegateCommand _getCurrentLocationCommand;
        public DelegateCommand GetCurrentLocationCommand
        {
            get => _getCurrentLocationCommand;
            set => SetProperty(ref _getCurrentLocationCommand, value);
        }

        #endregion

        public BookingConfirmOfG7V2ViewModel()
        {
            // Each new instance starts without a destination, so only a later pick can set one.
            ActiveBooked.ResetDstAddress();
            SelfProperty = new BookingConfirmOfG7Property()
            {
                FavoriteLocationCommand = new DelegateCommand(() => TappedFavouritePage(ActiveBooked.SrcAddress)),
                AccountCommand = new DelegateCommand(TappedAccount)
            }.InitVerticalPadding();
            // Must run before SetContent, because TappedPromotion and the voucher badge update
            // both go through ConfirmBookingProperty.
            InitConfirmBookingProperty();

            SelfProperty.LogoViewModel = Constants.DashboardLogo;
            SelfProperty.AvatarViewModel = new AvatarViewModel(() => PageMap.NavigationNextPage.ShowAccountEditPage());

            _routeProcess = new BookingConfirmOfG7V2RouteProcess(this);
            // The route process is created first and then supplies the list; ReloadRoute later
            // fills its DataSet.
            RoutesList = _routeProcess.CreateRoutesList();

            _favouriteAddressProcess = new FavouriteAddressProcess(this);
            FavouriteAddressVm = _favouriteAddressProcess.CreateViewModel();

            InitCurrentLocationCommand();
        }


        protected virtual void InitCurrentLocationCommand()
        {
            // Virtual so a subclass can replace the command; the command runs the same
            // GetCurrentLocation that OnAppearView calls directly.
            GetCurrentLocationCommand = new DelegateCommand(GetCurrentLocation, 5000);
        }

        /// <summary>
        /// The favourites page opens with the given address as both default and current, and it
        /// calls BookCarWithFavouriteAddress when the user picks an item.
        /// </summary>
        private void TappedFavouritePage(BaAddress address) => PageMap.NavigationNextPage.ShowHighlightLocationPage(new HighlightLocationPageParams()
        {
            Callback = BookCarWithFavouriteAddress,
            DefaultAddress = address,
            CurrentAddress = address
        });


        protected virtual void TappedPromotion()
        {
            // Does nothing if ConfirmBookingProperty is null; BookingConfirmProcess is still null
            // until SetContent has run once.
            ConfirmBookingProperty?.TappedPromotion(BookingConfirmProcess);
        }

        private void TappedAccount()
        {
            PageMap.NavigationNextPage.ShowAccountDetailPage();
        }

        /// <summary>
        /// Cấu hình cho ConfirmBookingProperty
        /// </summary>
        private void InitConfirmBookingProperty()
        {
            ConfirmBookingProperty = new ConfirmBookingFragmentPropertyOfG7V2()
            {
                PromotionViewModel = new PromotionViewModel(TappedPromotion)
            }.InitVehicleType();
        }

        protected override void SetContent()
        {
            // A new instance is built on every SetContent call, so later promotion taps use the
            // process tied to the current BookingPageViewModel.
            BookingConfirmProcess = new BookingConfirmProcess(BookingPageViewModel, this);

            base.SetContent();
            SelfProperty.AvatarViewModel.Title = Strings.WellComeTitle;
            SelfProperty.UpdateAvatar();

            _favouriteAddressProcess.OnCreateView();

            _routeProcess.ReloadRoute();
            // Runs on the thread pool without being awaited, so the badge number arrives after the
            // content is shown.
            Task.Run(GetSaleOffNumber);
        }

        /// <summary>
        /// Hides the shared header, because this screen draws its own header through SelfProperty.
        /// </summary>
        public override bool IsVisibleHeader() => false;

        public override void OnAppearView()
        {
            base.OnAppearView();
            SelfProperty.UpdateAvatar();

            _favouriteAddressProcess.OnAppearView();
            // Asks for the location again on every appearance, not only on the first one.
            GetCurrentLocation();
        }

        /// <summary>
        /// First stores the last known device location in the session if one exists, then
        /// subscribes once to marker location changes. The handler unsubscribes before moving, so
        /// only the first position after each call moves the camera and loads the source address.
        /// Any exception is logged at debug level and not rethrown.
        /// </summary>
        protected virtual async void GetCurrentLocation()
        {
            try
            {
                var location = await Geolocation.GetLastKnownLocationAsync();
                if (location != null)
                {
                    SessionStore.LastLocation = location;
                }

                CenterMarkerViewModel.SubscribeLocationChanged(position =>
                {
                    CenterMarkerViewModel.UnsubscribeLocationChanged();
                    CenterMarkerViewModel.MoveCenterCameraWithLoadSrcAddress(position);
                });
            }
            catch (Exception ex)
            {
                Logger.Debug($"FuseLocationService GetLocationAsync Exception = {ex}");
            }
        }


        #region Notify

        /// <summary>
        /// Cập nhật notify khi gọi api thành công
        /// </summary>
        protected override void UpdateNotifyContentByRoute()
        {
        }

        #endregion

        /// <summary>
        /// Building the footer only reloads the route list here.
        /// </summary>
        protected override void RenderFooterView()
        {
            _routeProcess.ReloadRoute();
        }

        protected override void UpdateWhenOutRegion()
        {
            // Outside a supported region, the route list shows routes from all regions.
            _routeProcess.UpdateRouteWhenOutRegion();
        }

        #region Voucher

        /// <summary>
        /// Sends the stored user phone and password; only a completed response changes state. The
        /// badge shows PromotionList.Count, for example 3 for three promotions, and 0 when the list
        /// is null.
        /// </summary>
        private async void GetSaleOffNumber()
        {
            var requestData = new GetSaleOffCodeV5Request()
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password
            };
            await new GetSaleOffCodeV5Controller()
                .OnSubscribe(requestData)
                .OnError((i, response) =>
                {
                })
                .OnNoResult(res =>
                {
                })
                .OnFinish(() => { })
                .OnComplete(response =>
                {
                    ConfirmBookingProperty.PromotionViewModel.UpdateBadgeNumber(response.PromotionList?.Count ?? 0);
                });
        }

        #endregion


        #region address favorite

        private async void BookCarWithFavouriteAddress(AddressHistory itemData)
        {
            // Closes the favourites page before the booking state changes, so the confirm flow
            // starts from this screen.
            PageMap.Back();
            ActiveBooked.DstAddress = new BaAddress()
            {
                Name = itemData.AddressName,
                CustomName = itemData.CustomName,
                Lat = itemData.AddressLatitude,
                Lng = itemData.AddressLongitude,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.FormatAddress) ? itemData.FormatAddress : itemData.AddressName
            };

            // Goes through the same distance check and confirm step as a destination picked in
            // search.
            UpdateToAddress(ActiveBooked.DstAddress);
        }

        #endregion


        #region Update From Address And To Address

        public override void InitCenterMarker(bool isMoveMap)
        {
            // Ignores isMoveMap and always uses the no-pin marker, which draws no start marker.
            CenterMarkerViewModel = new NoPinModelG7V2ViewModel(this);
        }

        protected override void PaddingMap(double width, double height)
        {
            // Width and height are ignored; for example, a HeightView of 200 gives top padding
            // 210, bottom padding 64, and no side padding.
            MapManager.SetPaddingMap(new Thickness(0, HeightView + 10, 0, 64));
        }

        protected override void InitBookingFragmentNavigate(BookingFragmentParam param)
        {
            // Both flags lead to the same back-from-car process; BackFromViewCar is tested first,
            // and any other state uses the start-loaded process.
            if (param.State.IsFlag(BookingFragmentByTrip.BackFromViewCar))
            {
                BookingFragmentProcessNone = new BookingConfirmOfG7V2ProcessBackFromViewCar(this);
            }
            else if (param.State.IsFlag(BookingFragmentByTrip.BookAgainFromHistory))
            {
                BookingFragmentProcessNone = new BookingConfirmOfG7V2ProcessBackFromViewCar((this));
            }
            else
            {
                BookingFragmentProcessNone = InitBookingFragmentProcessStartLoaded();
            }
        }

        protected override Components.Home.Book.Reload.BookingFragmentProcessNone InitBookingFragmentProcessStartLoaded() => new BookingFragmentProcessStartLoadedG7V2(this);

        protected override void InitBookingFragmentProperty()
        {
            Property = new BookingFragmentProperty
            {
                SrcAddressVm = new AddressLayoutViewModel(() => ShowViewSFromAddress()),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
                RouteNotification = new LabelViewModel(null) { IsVisible = false },
                MyLocationViewModel = new ViewViewModel(async () => await TapMyLocationExecute()),
            };
        }

        protected override void ShowViewSFromAddress()
        {
            // The search page's default position comes from the session's current latitude and
            // longitude, converted to float.
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.SrcAddress,
                DefaultAddress = new Address { Lat = SessionStore.CurrentLat.Float(), Lng = SessionStore.CurrentLng.Float() },
                Source = SourceSearch.From,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.SrcAddress = address;
                    // A new source goes straight to the confirm fragment, without the distance
                    // check that destinations get.
                    UpdateFromAddressAndBook(ActiveBooked.SrcAddress);
                }
            }));
        }

        private void UpdateFromAddressAndBook(BaAddress obj)
        {
            ActiveBooked.SrcAddress = obj;
            ShowConfirmFragment();
        }

        protected override void ShowViewSToAddress()
        {
            // Destination search starts near the current source address.
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.DstAddress,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.DstAddress = address;
                    UpdateToAddress(ActiveBooked.DstAddress);
                }
            }));
        }

        /// <summary>
        /// Tạo đối tượng AddressLayoutViewModel bao gồm đia chỉ điểm đến
        /// </summary>
        protected override AddressLayoutViewModel InitToAddressVm() => new AddressLayoutViewModel(() => ShowViewSToAddress())
        {
            RightCommand = new DelegateCommand(RightToAddressExecute),
            IsVisibleRight = false
        };

        protected override void InitBookingByRoute()
        {
            BookingByRoute = new HowRoute.BookingNowFragmentByRouteOfG7V2(this);
            // The fragment button is the same object as the route strategy's button, so its state
            // follows that strategy.
            Property.BookingButton = BookingByRoute.BookingButton;
        }

        protected override void InitRightToLeftView()
        {
        }

        public override void UpdateToAddress(BaAddress address)
        {
            // Set route theo tuyến có sẵn
            if (ActiveBooked.Route is { IsActive: false })
            {
                ActiveBooked.SetRouteByAction(ActiveBooked.GetActiveRouteInRegionWithDefault(ActiveBooked.ActiveRegion), null);
            }

            // If source and destination are too close, the destination is cleared and the confirm
            // fragment is not shown.
            if (!BookingUtils.IsValidateNearDistanceSrcToDst(ActiveBooked))
            {
                ActiveBooked.ResetDstAddress();
                return;
            }

            ShowConfirmFragment();
        }

        protected override void UpdateFromAddress(BaAddress address)
        {
            Property.SetFromAddressText(address.GetDisplayAddress());
            // Adds AutoMoveLocation to _firstState by reference, so the flag stays set on the
            // field itself.
            BookingFragmentFirstState.AutoMoveLocation.AddFlag(ref _firstState);
            UpdateLandmarkRouteVehicle(address.Lat, address.Lng);
        }

        public virtual void ShowConfirmFragment(Action<BaAddress, string> handleAddress = null)
        {
            // The handleAddress argument is ignored; every call shows the confirm fragment with
            // true.
            BookingProcess.ShowConfirmFragment(true);
        }

        #endregion
    }
}
