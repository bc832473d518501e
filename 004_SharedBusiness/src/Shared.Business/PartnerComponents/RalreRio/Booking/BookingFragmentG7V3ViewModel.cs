/*
 * Runs a booking home screen that shows route tiles, favourite address slots and a promotion
 * entry, and sends the booking paths into a pickup-address confirmation page before they continue.
 * The view model extends the base booking view model and swaps in its own nested helpers: a route
 * process that builds and reacts to the route list, a favourite-address process that fills one
 * slot per address type from the local store or a sync, a center marker that takes the first
 * location fix as pickup, and processes for a fresh start and for coming back from the view-car
 * screen. Route taps, promotion acceptance, favourite picks and destination search write the
 * shared ActiveBooked store, then call ShowConfirmFragment. SetContent creates
 * BookingConfirmProcess before the base setup runs, then loads favourites, routes and the
 * promotion badge count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Limousine;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.ApiPromotion;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using BookingFragmentViewModel = Shared.Business.Components.Home.Book.BookingFragmentViewModel;

namespace Shared.Business.PartnerComponents.RalreRio.Booking {
    public partial class BookingFragmentG7V3ViewModel : BookingFragmentViewModel, IBookingConfirmProcess {
        /// <summary>
        /// Builds the route tile list and handles taps on it; TappedPromotion also uses it to check
        /// a promotion that is tied to a route.
        /// </summary>
        private readonly BookingConfirmOfG7V3RouteProcess _routeProcess;
        /// <summary>
        /// Fills the favourite address row and handles taps on its slots; SetContent and
        /// OnAppearView call into it.
        /// </summary>
        private readonly FavouriteAddressProcess _favouriteAddressProcess;

        /// <summary>
        /// Holds the promotion view model. GetSaleOffNumber updates its badge, and the
        /// back-from-view-car process refreshes its promotion.
        /// </summary>
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; set; }

        /// <summary>
        /// Created in SetContent before base.SetContent runs.
        /// </summary>
        public BookingConfirmProcess BookingConfirmProcess { get; set; }

        /// <summary>
        /// Header bindings: the favourite and account commands, the logo and the avatar.
        /// </summary>
        public BookingConfirmOfG7V3Property SelfProperty { get; set; }

        private BindableLayoutViewViewModel<RoutesModel> _routesList;

        public BindableLayoutViewViewModel<RoutesModel> RoutesList {
            get => _routesList;
            set => SetProperty(ref _routesList, value);
        }

        private SfListViewViewModel<FavoriteAddressModel> _favouriteAddressVm;

        public SfListViewViewModel<FavoriteAddressModel> FavouriteAddressVm {
            get => _favouriteAddressVm;
            set => SetProperty(ref _favouriteAddressVm, value);
        }
        
        /// <summary>
        /// Stays null until SetContent assigns a new BookingNowButtonG7.
        /// </summary>
        private View _bookingNowButton;
        
        public View BookingNowButton {
            get => _bookingNowButton;
            set => SetProperty(ref _bookingNowButton, value);
        }

        /// <summary>
        /// Assigned in SetContent from the navigation helper's booking language view.
        /// </summary>
        private View _languageSelectView;
        public View LanguageSelectView
        {
            get => _languageSelectView;
            set => SetProperty(ref _languageSelectView, value);
        }
        
        /// <summary>
        /// Clears any destination left in ActiveBooked before the header is built. Each nested
        /// process gets this view model and reads its list view model back through it, so
        /// RoutesList and FavouriteAddressVm are assigned right after their process is created.
        /// </summary>
        public BookingFragmentG7V3ViewModel() {
            ActiveBooked.ResetDstAddress();
            // The favourite command reads ActiveBooked.SrcAddress when it is tapped, not at
            // construction, because the lambda is only run on tap.
            SelfProperty = new BookingConfirmOfG7V3Property {
                FavoriteLocationCommand = new DelegateCommand(() => TappedFavouritePage(ActiveBooked.SrcAddress)),
                AccountCommand = new DelegateCommand(TappedAccount)
            }.InitVerticalPadding();
            // Must run before anything reads ConfirmBookingProperty; it wires a promotion tap to
            // TappedPromotion.
            InitConfirmBookingProperty();
            SelfProperty.LogoViewModel = Constants.DashboardLogo;
            SelfProperty.AvatarViewModel = new AvatarViewModel(() => PageMap.NavigationNextPage.ShowAccountEditPage());

            _routeProcess = new BookingConfirmOfG7V3RouteProcess(this);
            RoutesList = _routeProcess.CreateRoutesList();

            _favouriteAddressProcess = new FavouriteAddressProcess(this);
            FavouriteAddressVm = _favouriteAddressProcess.CreateViewModel();
        }

        /// <summary>
        /// Replaces the base route-booking handler with the nested G7V3 one and publishes its
        /// button through Property.BookingButton.
        /// </summary>
        protected override void InitBookingByRoute() {
            BookingByRoute = new BookingNowFragmentByRouteOfG7V3(this);
            Property.BookingButton = BookingByRoute.BookingButton;
        }

        /// <summary>
        /// Returns the start-loaded variant. InitBookingFragmentNavigate uses it when the page is
        /// not coming back from the view-car screen or from history.
        /// </summary>
        protected override Components.Home.Book.Reload.BookingFragmentProcessNone
            InitBookingFragmentProcessStartLoaded() {
            return new BookingFragmentProcessStartLoadedG7V3(this);
        }

        /// <summary>
        /// Shared end point of the route tap, promotion accept, destination change and book-now
        /// paths.
        /// </summary>
        private void ShowConfirmFragment(Action<BaAddress, string> handleAddress = null) {
            ShowConfirmAddress(handleAddress);
        }

        /// <summary>
        /// Opens the pickup confirmation page. With no callback, the confirmed address goes into
        /// the confirm history and the booking process shows its confirm fragment. A callback
        /// replaces both of those steps. The confirm-pickup config flag picks the multi-point page
        /// or the single-point page.
        /// </summary>
        private void ShowConfirmAddress(Action<BaAddress, string> handleAddress = null) {
            var param = new ConfirmAddressParams {
                CurrentAddress = ActiveBooked.SrcAddress,
                HandleAddress = (address, s) => {
                    if (handleAddress != null) {
                        handleAddress(address, s);
                        return;
                    }
                    ConfirmAddressHistoryDao.InsertAddressHistory(address);
                    BookingProcess.ShowConfirmFragment();
                }
            };
            if (ConfigParam.GetConfirmPickupConfig().IsMultiplePoint) {
                PageMap.Next(new ConfirmSourceAddressPage(param));
            }
            else {
                PageMap.Next(new ConfirmSourceAddress1PointPage(param));
            }
        }

        /// <summary>
        /// isMoveMap is ignored, and the no-pin marker is used in every case.
        /// </summary>
        public override void InitCenterMarker(bool isMoveMap) {
            CenterMarkerViewModel = new NoPinModelG7V3ViewModel(this);
        }

        /// <summary>
        /// On accept, the promotion page is popped first. A code tied to a route (RouteId &gt; 0)
        /// must pass CheckRouteAndUpdate, or it is not stored and the confirm page is not shown.
        /// Example: RouteId 0 skips the check. RouteId 12 with no matching session route shows a
        /// dialog and returns.
        /// </summary>
        private void TappedPromotion() {
            PageMap.NavigationNextPage.ShowConfirmPromotion(new PromotionPageParam() {
                AcceptCallback = param => {
                    //Back click on ok button
                    PageMap.Back();

                    if (param.PromotionCodeV5.RouteId > 0 && !_routeProcess.CheckRouteAndUpdate(param.PromotionCodeV5.RouteId, param.Code)) {
                        return;
                    }

                    // The whole promotion result is copied into ActiveBooked so the later booking
                    // steps can read code, format, amounts and full info.
                    ActiveBooked.PromotionStore = new PromotionStore {
                        Code = param.Code,
                        PromoteFormat = param.PromoteFormat,
                        MoneySale = param.MoneySale,
                        PercentSale = param.PercentSale,
                        PromotionInfo = param.PromotionCodeV5
                    };
                    
                    ShowConfirmFragment();
                },
                CancelCallback = param => {
                    // Cancel pops the page and drops any promotion stored earlier.
                    PageMap.Back();
                    ActiveBooked.ResetPromotion();
                },
                CurrentCode = ActiveBooked.PromotionStore?.Code,
                IsFromConfirmBooking = false
            });
        }

        /// <summary>
        /// The location page opens on the given address, which is the pickup when called from the
        /// header. A chosen item becomes the destination through BookCarWithFavouriteAddress.
        /// </summary>
        private void TappedFavouritePage(BaAddress address) {
            PageMap.NavigationNextPage.ShowHighlightLocationPage(new HighlightLocationPageParams {
                Callback = BookCarWithFavouriteAddress,
                DefaultAddress = address,
                CurrentAddress = address
            });
        }

        private void TappedAccount() {
            PageMap.NavigationNextPage.ShowAccountDetailPage();
        }

        private void InitConfirmBookingProperty() {
            // Only the promotion view model is set here; tapping it opens TappedPromotion.
            this.ConfirmBookingProperty = new ConfirmBookingFragmentPropertyOfG7V3 {
                PromotionViewModel = new PromotionViewModel(TappedPromotion),
            }.InitVehicleType();
        }
        
        /// <summary>
        /// Route-booking handler whose book button first goes through the pickup confirmation page
        /// and then books at once.
        /// </summary>
        class BookingNowFragmentByRouteOfG7V3 : Components.Home.Book.HowRoute.BookingFragmentByRoute {
            private readonly BookingFragmentG7V3ViewModel _selfViewModel;
            
            public BookingNowFragmentByRouteOfG7V3(BookingFragmentG7V3ViewModel viewModel) : base(viewModel) {
                _selfViewModel = viewModel;
            }

            /// <summary>
            /// Sets the taxi route on the next fragment, then creates the book button, which calls
            /// BookingTrip with no schedule.
            /// </summary>
            protected override void Init(BookingFragmentViewModel viewModel) {
                viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);
                BookingButton = new LabelLabelViewModel<string, string, View>(() => {
                    BookingTrip();
                }) {
                    Text = Strings.BookTaxiBtn,
                };
            }

            /// <summary>
            /// The schedule argument is not used. Because a callback is passed, the confirmed
            /// pickup is not written to the confirm history and the base confirm fragment is
            /// skipped; ActionBookNow runs instead.
            /// </summary>
            public override void BookingTrip(ScheduleOrder t = null) {
                _selfViewModel.ShowConfirmFragment((address, s) => {
                    ActionBookNow();
                });
            }

            /// <summary>
            /// In the callback given to BookingUtils.ActionBookNow, the realtime nearby-car updates
            /// are stopped before the view switches to the view-car fragment.
            /// </summary>
            private void ActionBookNow() {
                BookingUtils.ActionBookNow(() => {
                    BookingProcess.StopNearCarRealtime();
                    ViewModel.NextFragment.ShowViewCarFragment(ViewModel.BookingPageViewModel);
                });
            }

            /// <summary>
            /// Refreshes route and vehicle data for the point, passing the route-change view update
            /// as callback. Returns true only when the vehicle list it gets back is not empty.
            /// </summary>
            public override bool UpdateLandmarkRouteVehicle(double lat, double lng) {
                var vehicles = ActiveBooked.UpdateFullByLocation(lat, lng, ViewModel.UpdateViewWhenChangedRoute);
                return !vehicles.Empty();
            }
        }

        /// <summary>
        /// Used when coming back from the view-car screen or booking again from history. Both
        /// address hooks are empty so the current addresses stay, while SetContent refreshes the
        /// promotion and calls the no-car popup helper.
        /// </summary>
        public class BookingConfirmOfG7V3ProcessBackFromViewCar : Components.Home.Book.Reload.BookingFragmentProcessNone {
            private BookingFragmentG7V3ViewModel BookingConfirmVm => ViewModel.CastObject<BookingFragmentG7V3ViewModel>();

            public BookingConfirmOfG7V3ProcessBackFromViewCar(BookingFragmentG7V3ViewModel viewModel) : base(viewModel) {
            }

            public override void SetContent() {
                base.SetContent();
                BookingConfirmVm.ConfirmBookingProperty.UpdatePromotion();
                BookingUtils.ShowNoCarPopupCallPhone(BookingConfirmVm.BookingPageViewModel);
            }
            
            public override void ShowSrcAddress() {
            }

            public override void ShowDstAddress() {
            }

            public override void MoveMapWhenSizeChanged() {
                // Only sets LockCameraIdled on the center marker when the map size changes; the !
                // only silences the nullable check.
                CenterMarker!.LockCameraIdled = true;
            }
        }

        /// <summary>
        /// Keeps one slot per address type. A filled slot books straight to its address, and an
        /// empty one opens the add-favourite modal. It also acts as the callback target of the CRUD
        /// process.
        /// </summary>
        class FavouriteAddressProcess : ISearchAddressPageViewModel<AddressHistory>, IOnCreateView, IOnAppearView {
            private readonly BookingFragmentG7V3ViewModel _viewModel;
            public SfListViewViewModel<FavoriteAddressModel> FavouriteAddressVm => _viewModel.FavouriteAddressVm;

            private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            private readonly CrudAddressLocalProcess _process;

            /// <summary>
            /// The sync or local CRUD process is chosen once, from the auto-search config, and gets
            /// this object so it can report back through UpdateSyncFavoriteAddress.
            /// </summary>
            public FavouriteAddressProcess(BookingFragmentG7V3ViewModel viewModel) {
                _viewModel = viewModel;
                var searchType = ConfigParam.GetAutoSearchType();
                _process = searchType.IsSync
                    ? new CrudAddressSyncProcess(this)
                    : new CrudAddressLocalProcess(this);
            }

            /// <summary>
            /// Each item is sized as (device width - 16) / 2.5. Example: a width of 376 gives 360 /
            /// 2.5 = 144.
            /// </summary>
            public SfListViewViewModel<FavoriteAddressModel> CreateViewModel() {
                return new SfListViewViewModel<FavoriteAddressModel>(AddressHistoryVmItemTappedExecute) {
                    ItemSize = (Utils.DeviceWidth - 16)/2.5,
                };
            }

            /// <summary>
            /// Cached rows are shown at once. LoadDataFirstTime only runs when the store is empty
            /// and the sync state has not yet been set in this session.
            /// </summary>
            public void OnCreateView() {
                var dataSet = AddressHistoryDao.GetAll();
                SetDataSet(dataSet);
                if (!SessionStore.IsState(StoreState.BookingSyncAddress) && dataSet.Empty()) {
                    _process.LoadDataFirstTime();
                }
            }

            /// <summary>
            /// Re-reads the local store on each appearance so favourites added elsewhere show up.
            /// </summary>
            public void OnAppearView() {
                SetDataSet(AddressHistoryDao.GetAll());
            }

            private void AddressHistoryVmItemTappedExecute(FavoriteAddressModel vm) {
                // A slot that already holds an address books with it right away.
                if (vm.Model != null) {
                    _viewModel.BookCarWithFavouriteAddress(vm.Model);
                    return;
                }
                
                // The picked address is booked as destination before the insert finishes. The
                // insert callback fills the slot whatever isSucceed is.
                OpenAddFavouriteLocationModal((address, textSearch) => {
                    var newModel = new AddressHistory {
                        AddressName = address.Name,
                        CustomName = address.CustomName,
                        AddressLatitude = address.Lat,
                        AddressLongitude = address.Lng,
                        FormatAddress = address.FormattedAddress,
                        AddressType = vm.AddressHistoryType,
                    };
                    _viewModel.BookCarWithFavouriteAddress(newModel);
                    
                    _process.InsertFavorite(address, vm.AddressHistoryType, null, (isSucceed, serverId) => {
                        vm.Model = newModel;
                        vm.Text = newModel.FormatAddress;
                    });
                }, vm.AddressHistoryType);
            }

            private void OpenAddFavouriteLocationModal(Action<BaAddress, string> handleAddress, AddressHistoryType type) {
                // The modal starts on the pickup address. The custom name comes from the pickup,
                // or is empty when there is no pickup.
                var searchAddressParam = new AddFavouriteLocationParams {
                    AddressHistoryType = type,
                    CurrentAddress = ActiveBooked?.SrcAddress,
                    DefaultAddress = ActiveBooked?.SrcAddress,
                    Source = SourceSearch.To,
                    FavoriteSearch = FavoriteSearch.None,
                    Back = PageMap.Back,
                    HandleAddress = handleAddress,
                    CustomLocationName = ActiveBooked?.SrcAddress != null ? ActiveBooked?.SrcAddress.GetCustomName() : string.Empty
                };
                PageMap.Next(new AddFavouriteLocationModal(searchAddressParam));
            }
            
            /// <summary>
            /// Only a result without an error sets the sync state, so after an error a later
            /// OnCreateView that finds an empty store loads again.
            /// </summary>
            public void UpdateSyncFavoriteAddress(List<AddressHistory> addressHistories, bool isError = false) {
                if (!isError) {
                    SessionStore.SetState(StoreState.BookingSyncAddress);
                }
                SetDataSet(addressHistories);
            }

            /// <summary>
            /// The slot objects are the values of SearchUtils.AddressTypeNameDic and are reused and
            /// changed on each call, not recreated. The first history of a matching type wins, and
            /// later duplicates are ignored. A null list or a blank address leaves the slot showing
            /// the add-address text.
            /// </summary>
            private void SetDataSet(List<AddressHistory> addressHistories) {
                FavouriteAddressVm.DataSet = SearchUtils.AddressTypeNameDic.Select(pair => {
                    var vm = pair.Value;
                    vm.Model = addressHistories?.FirstOrDefault(history => history.AddressType == pair.Key);
                    vm.Text = string.IsNullOrWhiteSpace(vm.Model?.FormatAddress)
                        ? Strings.SearchAddAddress
                        : vm.Model.FormatAddress;
                    return vm;
                }).ToObservableCollection();
            }
        }

        /// <summary>
        /// Center marker that reacts only to the first location update: it unsubscribes and then
        /// uses that position as pickup.
        /// </summary>
        class NoPinModelG7V3ViewModel : Components.Home.Book.HowSrcAddress.PinModelViewModel {
            public NoPinModelG7V3ViewModel(BookingFragmentG7V3ViewModel viewModel) : base(viewModel) {
                SubscribeLocationChanged(position => {
                    UnsubscribeLocationChanged();
                    MoveCenterCameraWithLoadSrcAddress(position);
                });
            }

            /// <summary>
            /// Sets the pickup to the position's coordinates with the loading text as its address,
            /// then refreshes route and vehicles for that point. The zoom argument is not used and
            /// the camera is not moved here.
            /// </summary>
            public override void MoveCenterCameraWithLoadSrcAddress(Position position, float zoom = 0) {
                var srcAddress = new BaAddress {
                    FormattedAddress = Strings.AddressLoadding,
                    Lat = position.Latitude.Float(),
                    Lng = position.Longitude.Float(),
                };
                Components.Home.Book.HowSrcAddress.CenterImageViewModel.ActiveBooked.SrcAddress = srcAddress;
                ViewModel.UpdateLandmarkRouteVehicle(srcAddress.Lat, srcAddress.Lng);
            }

            //Di chuyển camera nhưng ko lấy src Address (Khi người dùng chưa di chuyển lấy address. Di chuyển lần đầu bắn api lấy address/reset Camera)
            public override void MoveCenterCameraNotLoadSrcAddress(Position position) {
                // Locks camera-idle handling and does not move the camera.
                LockCameraIdled = true;
            }

            /// <summary>
            /// No start marker is drawn for this layout.
            /// </summary>
            public override void DrawStartMarker(Position position) {
            }

            public override void CameraIdled(CameraPosition cameraPosition) {
                //không bắn bất kì api nào
            }
        }

        
        /// <summary>
        /// Builds the route tile list and applies a chosen route, or a promotion's route, to
        /// ActiveBooked.
        /// </summary>
        class BookingConfirmOfG7V3RouteProcess {
            private readonly BookingFragmentG7V3ViewModel _viewModel;
            private BindableLayoutViewViewModel<RoutesModel> RoutesList => _viewModel.RoutesList;

            private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            public BookingConfirmOfG7V3RouteProcess(BookingFragmentG7V3ViewModel viewModel) {
                _viewModel = viewModel;
            }

            public BindableLayoutViewViewModel<RoutesModel> CreateRoutesList() {
                // Taps on a tile go to RouteTapItem.
                return new BindableLayoutViewViewModel<RoutesModel>(RouteTapItem, 2000);
            }

            /// <summary>
            /// Reads only the first entry of the session's Regions. On an empty collection
            /// FirstOrDefault gives a default pair whose Value is null. Only active routes are
            /// kept, ordered by RouteOrder. If none are found, a debug log is written and the
            /// current list is left unchanged.
            /// </summary>
            public void UpdateRouteWhenOutRegion() {
                var dataSet = new List<RoutesModel>();
                var oldRegions = SessionStore.Current.Regions.FirstOrDefault();
                if (oldRegions.Value != null) {
                    foreach (var route in oldRegions.Value.Routes) {
                        if (route.IsActive) {
                            dataSet.Add(new RoutesModel(route).InitSource().InitBanner());
                        }
                    }
                }

                if (dataSet.Count == 0) {
                    Logger.Debug($"Không lấy được tuyến theo vị trí này: {ActiveBooked.SrcAddress.FormattedAddress}");
                    return;
                }
                RoutesList.DataSet = dataSet.OrderBy((RoutesModel model) => model.Model.RouteOrder).ToObservableCollection();
            }

            public async void ReloadRoute() {
                // An ActiveRegion already set is kept. Otherwise the region is looked up from the
                // pickup coordinates, and failing that, from any region that has routes. If none
                // is found, the list is left unchanged.
                ActiveBooked.ActiveRegion ??= ActiveBooked.GetSupportRegionByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
                if (ActiveBooked.ActiveRegion == null) {
                    ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByHasRoute();
                    if (ActiveBooked.ActiveRegion == null) {
                        return;
                    }
                }

                // Unlike UpdateRouteWhenOutRegion, routes are not filtered by IsActive here. They
                // are sorted by RouteOrder before they are wrapped.
                var dataSet = ActiveBooked.ActiveRegion.Routes?.OrderBy((Route model) => model.RouteOrder).Select((Route route) => {
                    return new RoutesModel(route).InitSource().InitBanner();
                }).ToList();
                if (dataSet == null || dataSet.Count == 0) {
                    Logger.Debug($"Không lấy được tuyến theo vị trí này: {ActiveBooked.SrcAddress.FormattedAddress}");
                    return;
                }

                RoutesList.DataSet = dataSet.ToObservableCollection();
            }

            /// <summary>
            /// Handles a tap by action type. IsUpdate shows an under-development dialog. BookingCar
            /// and SelfDriving show a popup with banner, phone, link and content. BookingLimousine
            /// opens a web page. Any other type, or no RouteOption at all, applies the route and
            /// opens the pickup confirmation.
            /// </summary>
            private async void RouteTapItem(RoutesModel routesModel) {
                var route = routesModel.Model;
                if (route.RouteOption?.RouteActionType == RouteActionType.IsUpdate) {
                    await UnitDialog.Get().SetMessage(Strings.FeatureIsUnderDevelopment).Show();
                    return;
                }

                if (route.RouteOption?.RouteActionType == RouteActionType.BookingCar || route.RouteOption?.RouteActionType == RouteActionType.SelfDriving) {
                    await RoutePopup.ShowAsync(new RoutePopupModel(route.RouteOption?.ImageBanner, route.RouteOption?.PhoneNumber, route.RouteOption?.LinkWeb, route.RouteOption?.Content));
                    return;
                }

                if (route.RouteOption?.RouteActionType == RouteActionType.BookingLimousine) {
                    // With no link set, the address is built from the DOMAIN_LIMOUSINE config
                    // value and the user's phone. Otherwise the route's link is formatted with the
                    // phone as its argument.
                    var url = string.IsNullOrWhiteSpace(route.RouteOption?.LinkWeb)
                        ? $"http://{ConfigParam.GetString("DOMAIN_LIMOUSINE")}/customer/search?userName={SessionStore.User.Phone}"
                        : route.RouteOption?.LinkWeb.Formats(SessionStore.User.Phone);
                    PageMap.Next(new LimousinePage(url, route.RouteName));
                    return;
                }

            
                // Same steps, in the same order, as CheckRouteAndUpdate: set the route, pick the
                // company by region, then take the vehicle type from the route.
                ActiveBooked.SetRouteByAction(route);
                ActiveBooked.SetActiveCompanyByRegion();
                ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);
                // A fixed-destination route replaces any destination already chosen with the
                // route's fixed point.
                if (route.RouteOption?.IsFixedDestination == true) {
                    var dstAddress = new BaAddress {
                        Lat = route.RouteOption.ToLatFixed.Float(),
                        Lng = route.RouteOption.ToLngFixed.Float(),
                        Name = route.RouteOption.ToAddressFixed,
                        FormattedAddress = route.RouteOption.ToAddressFixed,
                    };
                    ActiveBooked.DstAddress = dstAddress;
                }

                _viewModel.ShowConfirmFragment();
            }

            /// <summary>
            /// Looks the route up by id in SessionStore.Current.Routes. A missing route, or one
            /// whose action type is handled outside normal booking, gets a dialog and returns
            /// false. The dialog is not awaited, so the caller returns at once. Otherwise the route
            /// is applied as in RouteTapItem and true is returned.
            /// </summary>
            public bool CheckRouteAndUpdate(int routeId, string promotionCode) {
                var route = SessionStore.Current.Routes.Find(route1 => route1.RouteId == routeId);
                if (route == null) {
                    UnitDialog.Get().SetMessage(Strings.PromotionRouteNotFound).ShowAsync();
                    return false;
                }

                if (route.RouteOption != null) {
                    
                    if (route.RouteOption?.RouteActionType == RouteActionType.IsUpdate
                        || route.RouteOption?.RouteActionType == RouteActionType.BookingCar
                        || route.RouteOption?.RouteActionType == RouteActionType.SelfDriving
                        || route.RouteOption?.RouteActionType == RouteActionType.BookingLimousine) {
                        UnitDialog.Get().SetMessage(string.Format(Strings.PromotionRouteActionNotSupport, promotionCode, route.RouteName)).ShowAsync();
                        return false;
                    }
                }

                ActiveBooked.SetRouteByAction(route);
                ActiveBooked.SetActiveCompanyByRegion();
                ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);
                if (route.RouteOption?.IsFixedDestination == true) {
                    var dstAddress = new BaAddress {
                        Lat = route.RouteOption.ToLatFixed.Float(),
                        Lng = route.RouteOption.ToLngFixed.Float(),
                        Name = route.RouteOption.ToAddressFixed,
                        FormattedAddress = route.RouteOption.ToAddressFixed
                    };
                    ActiveBooked.DstAddress = dstAddress;
                }
                return true;
            }
        }

        /// <summary>
        /// Start process: when the session is not the origin one, the pickup is first reset from
        /// the last known location, then route and vehicles are refreshed for the pickup. Map
        /// resizing does nothing.
        /// </summary>
        class BookingFragmentProcessStartLoadedG7V3 : Components.Home.Book.Reload.BookingFragmentProcessStartLoaded {
            public BookingFragmentProcessStartLoadedG7V3(BookingFragmentG7V3ViewModel viewModel) : base(viewModel) {
            }

            public override void ShowSrcAddress() {
                if (!SessionStore.IsOrigin()) {
                    ActiveBooked.InitSrcAddress(SessionStore.LastLocation);
                }

                ViewModel.UpdateLandmarkRouteVehicle(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            }

            public override void MoveMapWhenSizeChanged() {
            }
        }

        /// <summary>
        /// The destination search starts from the current destination, with the pickup as default.
        /// A picked address is stored and then goes through UpdateToAddress to the pickup
        /// confirmation.
        /// </summary>
        protected override void ShowViewSToAddress() {
            PageMap.Next(new SearchAddressPageG7(
                new SearchAddressPageParams {
                    CurrentAddress = ActiveBooked.DstAddress,
                    DefaultAddress = ActiveBooked.SrcAddress,
                    Source = SourceSearch.To,
                    Back = PageMap.Back,
                    HandleAddress = (address, textSearch) => {
                        ActiveBooked.DstAddress = address;
                        UpdateToAddress(ActiveBooked.DstAddress);
                    }
                }));
        }

        /// <summary>
        /// The right-hand button of the destination field is hidden, though its command is still
        /// wired.
        /// </summary>
        protected override AddressLayoutViewModel InitToAddressVm() {
            return new AddressLayoutViewModel(ShowViewSToAddress) {
                RightCommand = new DelegateCommand(RightToAddressExecute),
                IsVisibleRight = false
            };
        }

        protected override void InitRightToLeftView() {
            // do nothing
        }

        /// <summary>
        /// An active route that is set but no longer active is swapped for the region's active or
        /// default route. When no route is set, it is left as is. The pickup confirmation then
        /// opens.
        /// </summary>
        public override void UpdateToAddress(BaAddress address) {
            var activeRoute = ActiveBooked.Route;
            if(activeRoute!= null && !activeRoute.IsActive){
                ActiveBooked.SetRouteByAction(ActiveBooked.GetActiveRouteInRegionWithDefault(ActiveBooked.ActiveRegion));
            }
            ShowConfirmFragment();
        }

        /// <summary>
        /// The back-from-view-car and book-again-from-history flags both select the process that
        /// keeps the current addresses; any other state uses the start-loaded process.
        /// </summary>
        protected override void InitBookingFragmentNavigate(BookingFragmentParam param) {
            if (param.State.IsFlag(BookingFragmentByTrip.BackFromViewCar) ||
                param.State.IsFlag(BookingFragmentByTrip.BookAgainFromHistory)) {
                BookingFragmentProcessNone = new BookingConfirmOfG7V3ProcessBackFromViewCar(this);
                return;
            }
            BookingFragmentProcessNone = InitBookingFragmentProcessStartLoaded();
        }

        protected override void InitBookingFragmentProperty() {
            // The route notification label starts hidden, and tapping my-location awaits
            // TapMyLocationExecute.
            Property = new BookingFragmentProperty {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
                RouteNotification = new LabelViewModel(null) {
                    IsVisible = false
                },
                MyLocationViewModel = new ViewViewModel(async () => {
                    await TapMyLocationExecute();
                }),
            };
        }

        /// <summary>
        /// BookingConfirmProcess must exist before base.SetContent runs. After the base setup, the
        /// favourites and routes are loaded, the badge count is started on a worker through
        /// Task.Run without waiting, and the button and language views are assigned.
        /// </summary>
        protected override void SetContent() {
            BookingConfirmProcess = new BookingConfirmProcess(BookingPageViewModel, this);
            base.SetContent();
            SelfProperty.AvatarViewModel.Title = Strings.WellComeTitle;
            SelfProperty.UpdateAvatar();

            _favouriteAddressProcess.OnCreateView();
            _routeProcess.ReloadRoute();
            Task.Run(GetSaleOffNumber);
            
            BookingNowButton = new BookingNowButtonG7();
            LanguageSelectView = PageMap.NavigationNextPage.LanguageViewBooking;
        }

        /// <summary>
        /// The header is hidden in this layout.
        /// </summary>
        public override bool IsVisibleHeader() {
            return false;
        }

        /// <summary>
        /// Each time the view appears, the avatar and the favourite slots are refreshed.
        /// </summary>
        public override void OnAppearView() {
            SelfProperty.UpdateAvatar();
            _favouriteAddressProcess.OnAppearView();
        }

        protected override void UpdateNotifyContentByRoute() {
        }

        /// <summary>
        /// Rendering the footer reloads the route tiles.
        /// </summary>
        protected override void RenderFooterView() {
            _routeProcess.ReloadRoute();
        }

        /// <summary>
        /// Leaving the region rebuilds the tiles from the session's first region.
        /// </summary>
        protected override void UpdateWhenOutRegion() {
            _routeProcess.UpdateRouteWhenOutRegion();
        }

        /// <summary>
        /// The request sends 0 for any missing pickup or destination coordinate and for a missing
        /// company. The API version flag chooses the count endpoint or the full-list endpoint.
        /// Errors and empty results are ignored, and the badge changes only on completion; a null
        /// promotion list counts as 0.
        /// </summary>
        private async void GetSaleOffNumber() {
            var request = new GetSaleOffCodeV5Request {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CoordinateLat = SessionStore.ActiveBooked.SrcAddress?.Lat ?? 0,
                CoordinateLong = SessionStore.ActiveBooked.SrcAddress?.Lng ?? 0,
                ToCoordinateLat = SessionStore.ActiveBooked.DstAddress?.Lat ?? 0,
                ToCoordinateLong = SessionStore.ActiveBooked.DstAddress?.Lng ?? 0,
                Distance = SessionStore.ActiveBooked.DistanceAb,
                CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0
            };
            if (VersionApiExtension.IsEnable(VersionApi.V2024110100)) {
                await new GetCountSaleOffCodeController().OnSubscribe(request).OnError((_, _) => { }).OnNoResult(_ => { })
                    .OnFinish(() => { }).OnComplete(obj => {
                        ConfirmBookingProperty.PromotionViewModel.UpdateBadgeNumber(obj.Count);
                    });
            }
            else {
                await new GetSaleOffCodeV5Controller().OnSubscribe(request).OnError((_, _) => { }).OnNoResult(_ => { })
                    .OnFinish(() => { }).OnComplete(obj => {
                        ConfirmBookingProperty.PromotionViewModel.UpdateBadgeNumber(obj.PromotionList?.Count ?? 0);
                    });
            }
        }

        /// <summary>
        /// Pops the current page, the location page or the modal, first. The destination's
        /// formatted address falls back to AddressName when FormatAddress is blank, and then the
        /// normal destination-change path runs.
        /// </summary>
        private void BookCarWithFavouriteAddress(AddressHistory itemData) {
            PageMap.Back();
            ActiveBooked.DstAddress = new BaAddress {
                Name = itemData.AddressName,
                CustomName = itemData.CustomName,
                Lat = itemData.AddressLatitude,
                Lng = itemData.AddressLongitude,
                FormattedAddress = string.IsNullOrWhiteSpace(itemData.FormatAddress) ? itemData.AddressName : itemData.FormatAddress
            };
            UpdateToAddress(ActiveBooked.DstAddress);
        }

        protected override void PaddingMap(double width, double height) {
            // The top padding clears the view height plus 10 and the bottom keeps 64. Example:
            // HeightView 200 gives a top padding of 210.
            MapManager.SetPaddingMap(new Thickness(0, HeightView + 10, 0, 64));
        }
    }
}
