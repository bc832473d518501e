/*
 * Drives the dashboard tab. It fills four lists: routes of the active region, highlighted places
 * from local storage, and highlighted promotions plus a mixed promotion and advertisement list
 * from a server call. It also fills the greeting, name, avatar and scheduled-booking card, and
 * sends taps on these into booking, promotion or web flows. The tab host calls OnTabReload, which
 * runs the full OnCreateView, and OnTabAppearView, which refreshes only the header and the route
 * list. Most state lives in SessionStore.ActiveBooked: taps set its route, vehicle type,
 * destination or promotion before ShowHomeBookingPage checks location permission and GPS and then
 * navigates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.Http;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Business.Components.Limousine;
using Shared.Business.Components.Home.Confirm.BookSchedule;
using Shared.Business.Components.Limousine;
using Shared.Business.Components.Promotion;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.Log.Model;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardTabViewViewModel : BindableBase, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        #region Route
        /// <summary>
        /// Caps how many route items share the row width in CalcWidth; with more routes than this,
        /// each item keeps a quarter of the row.
        /// </summary>
        private const int RouteMaxItem = 4;
        #endregion
        #region Property

        #region Route
        public DelegateCommand AccountCommand { get; set; }
        public SfListViewViewModel<RoutesModel> RoutesList { get; set; }
        public SfListViewViewModel<PromotionItemViewModel> PromotionHighLightList { get; set; }
        public SfListViewViewModel<DashboardBonusModel> DashboardBonus { get; set; }
        #endregion
        
        public SfListViewViewModel<DashboardHighLight> HighLightPlaces { get; set; }

        private string _fullName;
        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        private ImageSource _uriPhoto;
        public ImageSource UriPhoto
        {
            get => _uriPhoto;
            set => SetProperty(ref _uriPhoto, value);
        }

        private string _wellCome;

        public string WellCome
        {
            get => _wellCome;
            set => SetProperty(ref _wellCome, value);
        }

        public BookScheduleViewModel BookSchedule { get; set; }

        /// <summary>
        /// Read once when the instance is built; every item size below is derived from this value,
        /// so a later change of device width does not reach the sizes.
        /// </summary>
        public int Width = Utils.DeviceWidth;

        public ImageViewModel LogoViewModel { get; set; }
        /// <summary>
        /// Evaluated on each access, so it always reflects whatever ActiveBooked store SessionStore
        /// currently holds.
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// Static, so the config loaded by the most recently built instance is shared by all;
        /// OnAppearView reads IsOutRegion from it.
        /// </summary>
        public static DashboardConfig DashboardConfig { get; private set; }

        public LottieViewModel CallCompany { get; }

        #endregion

        #region Constructor

        public DashboardTabViewViewModel()
        {
            DashboardConfig = ConfigParam.GetDashboardConfig();

            HighLightPlaces = new SfListViewViewModel<DashboardHighLight>(HighLightTapItem, 2000);

            DashboardBonus = new SfListViewViewModel<DashboardBonusModel>(DashboardBonusTapItem, 2000);

            RoutesList = new SfListViewViewModel<RoutesModel>(RouteTapItem, 2000);

            PromotionHighLightList = new SfListViewViewModel<PromotionItemViewModel>(PromotionHighLightTapItem, 2000);

            AccountCommand = new DelegateCommand(AccountExecute, 500);

            CallCompany = new LottieViewModel(() =>
            {
                PageMap.ShowCallPopup();
            }, 500)
            {
                // Hotline button visibility is fixed here from a fresh config read and is not
                // recomputed on reload.
                IsVisible = ConfigParam.GetDashboardConfig().IsHotline
            };

            BookSchedule = new BookScheduleViewModel(() =>
            {
                // The detail page gets a callback that hides the card; the card starts hidden and
                // UpdateBookSchedule shows it only when a scheduled booking exists.
                PageMap.Next(new BookScheduleDetail(() => BookSchedule.IsVisible = false));
            }, 500)
            {IsVisible = false};

            /*
             * Define notification event
             */
            MessagingCenter.Unsubscribe<BookSchedule>(this, "UpdateBookSchedule");
            // Unsubscribing first keeps at most one handler for this instance; any BookSchedule
            // sender of "UpdateBookSchedule" then refreshes the card.
            MessagingCenter.Subscribe<BookSchedule>(this, "UpdateBookSchedule", sender => { UpdateBookSchedule(); });

            LogoViewModel = Constants.DashboardLogo;
        }

        /// <summary>
        /// Full reload: dismisses any popup, refreshes the token, clears stale booking input,
        /// queues the place and promotion loads, refreshes header and routes, then either goes to
        /// the booking page or shows the schedule card and replays a pending notification.
        /// </summary>
        protected virtual async void OnCreateView()
        {
            await LfPopupPage.DismissAsync();
            
            MainThread.BeginInvokeOnMainThread(UiUtils.UpdateToken);
            
            // Remove End Trip
            if (ActiveBooked.State != BookedStep.CarsInfo && ActiveBooked.State != BookedStep.Done &&
                ActiveBooked.State != BookedStep.CaughtCar)
            {
                // In any state other than CarsInfo, Done or CaughtCar, destination and promotion
                // left over from an unfinished flow are cleared; in those three states they belong
                // to a trip in progress and are kept.
                ActiveBooked.ResetDstAddress();
                ActiveBooked.ResetPromotion();
            }

            // Queued with BeginInvokeOnMainThread rather than called inline, so they do not hold
            // up this method; their order relative to OnAppearView is not fixed here.
            MainThread.BeginInvokeOnMainThread(GetPlaceList);
            MainThread.BeginInvokeOnMainThread(GetData);

            OnAppearView();

            if (ActiveBooked.HasBook())
            {
                // With an active booking the dashboard does not stay: after a short pause it
                // passes through the permission and GPS checks of ShowHomeBookingPage to the
                // booking page.
                await Task.Delay(200);
                ShowHomeBookingPage();
            }
            else
            {
                UpdateBookSchedule();
                // Handles the stored notification arguments: news triggers the news popup check,
                // and a sender fee update asks DashboardTabManager to switch to menu position 1;
                // other types do nothing here.
                NotificationRecvUtils.Load(CoreStore.Current.NotificationEventArgs, true, async (type, o) =>
                {
                    if (type == NotificationType.NewsReceived)
                    {
                        await UiUtils.CheckPopupNews();
                    }
                    else if (type == NotificationType.UpdateSenderFee)
                    {
                        MessagingCenter.Send(new DashboardTabParam() {MenuPosition = 1}, nameof(DashboardTabManager));
                    }
                });
            }
        }

        #endregion

        protected void UpdateFullName()
        {
            // Falls back to the phone number when the name is null, empty or whitespace.
            FullName = !string.IsNullOrWhiteSpace(SessionStore.User.Name) ? SessionStore.User.Name : SessionStore.User.Phone;
        }


        protected void UpdateAvatar()
        {
            // Decodes the stored base64 profile image into UriPhoto, passing IcUserMenu as the
            // fallback image.
            RetrieveImageService.RetrieveImageFromBase64(SessionStore.User.ProfileImageBase64, imageSource => UriPhoto = imageSource, Shared.Core.Resources.Images.IcUserMenu);
        }

        

        /// <summary>
        /// Resolves the active region if missing, then rebuilds the route list; also refreshes
        /// greeting, avatar and name first so they update even when the method returns early.
        /// </summary>
        protected async void OnAppearView()
        {
            UpdateHello();

            UpdateAvatar();

            UpdateFullName();

            //Đã có thông tin địa chỉ.
            //Load lại các danh sách điểm
            if (ActiveBooked.ActiveRegion == null)
            {
                // First tries the region containing the current pickup coordinates.
                ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);

                if (ActiveBooked.ActiveRegion == null)
                {
                    //Lấy khu vực theo biết có điểm đón
                    if (DashboardConfig.IsOutRegion)
                    {
                        // With IsOutRegion, a pickup outside every region falls back to a region
                        // that has routes.
                        ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByHasRoute();

                        Logger.Debug("IsOutRegion ActiveBooked.ActiveRegion?.LandmarkId =>>>>>>>>>>>>", ActiveBooked.ActiveRegion?.LandmarkId);
                    }

                    // Returns even when the fallback found a region; that region's routes are
                    // built on the next call, when ActiveRegion is no longer null.
                    return;
                }
            }
            
            // 0 when no route is chosen, so no RoutesModel is marked active.
            var activeRouteId = SessionStore.ActiveBooked.Route?.RouteId??0;
            // Routes without any vehicle type are dropped; each kept route is wrapped and marked
            // active when its id matches the current route.
            var source = ActiveBooked.ActiveRegion.Routes.Where(route => !route.VehicleTypes.Empty()).Select(route => new RoutesModel(route).InitRouteName().InitActiveRoute(activeRouteId).InitSource()).ToList();
            
            if (source.Count == 0)
            {
                Logger.Debug($"Không lấy được tuyến theo vị trí này: {ActiveBooked.SrcAddress.FormattedAddress}");
                // An empty result leaves the previous list and sizes untouched.
                return;
            }
            // Size is set before the new data set so items are laid out with it.
            RoutesList.ItemSize = CalcWidth(source.Count);
            RoutesList.DataSet = source.ToObservableCollection();
        }

        protected virtual void UpdateHello()
        {
            WellCome = UiUtils.GetWellComeTitle();
        }

        private void GetPlaceList()
        {
            var places = HighLightAddressDao.All();
            // Places are ordered by their Sort field; size values are set only when there is at
            // least one place.
            HighLightPlaces.DataSet = places?.Select(DashboardHighLight.Map).OrderBy(item => item.Sort).ToObservableCollection();
            if (HighLightPlaces.DataSet.Empty())
            {
                return;
            }

            HighLightPlaces.ItemSize = CalcItemSize();
            HighLightPlaces.WidthRequest = (Width - 30) / 2;
        }

        /// <summary>
        /// Two-column tile size; (Width - 30) / 2 is integer division, so Width 361 gives 331 / 2 =
        /// 165, plus 70 = 235.
        /// </summary>
        protected double CalcItemSize() => ((Width - 30) / 2) + 70;

        /// <summary>
        /// Loads promotions and advertisements for the current pickup and drop-off; offline, it
        /// shows the no-network state but still sends the request.
        /// </summary>
        protected virtual async void GetData()
        {
            if (!Utils.IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }

            var request = new PromotionRequest()
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,

                CoordinateLat = ActiveBooked.SrcAddress.Lat,
                CoordinateLong = ActiveBooked.SrcAddress.Lng,
                ToCoordinateLat = ActiveBooked.DstAddress.Lat,
                ToCoordinateLong = ActiveBooked.DstAddress.Lng,
                SortType = 1
            };
            // A null response counts as an error; the error handler is empty, so the lists keep
            // their previous contents and UpdateData runs only on success.
            await new GetSaleOffCodeV4Controller().OnSubscribe(request).IsError(response => response == null)
                .OnError((i, response) => { })
                .OnComplete(UpdateData);
        }

        /// <summary>
        /// Splits promotions by their Highlight flag: highlighted ones feed the top carousel; the
        /// rest, followed by any advertisements, feed DashboardBonus.
        /// </summary>
        private void UpdateData(PromotionResponseV4 response)
        {
            PromotionHighLightList.DataSet = response.PromotionList.Where(c => c.Highlight).Select(c =>
                    new PromotionItemViewModel(c))
                .ToObservableCollection();

            var listPromotion = response.PromotionList.Where(c => !c.Highlight)
                .Select(c =>
                    new DashboardBonusModel(c))
                .ToList();

            var listAdvertise = response.Advertises?.Select(c => new DashboardBonusModel(c)).ToList();

            if (listAdvertise != null && listAdvertise.Any())
            {
                listPromotion.AddRange(listAdvertise);
            }

            DashboardBonus.DataSet = listPromotion.ToObservableCollection();
           
            CalcWidthPromotion();
        }

        protected void CalcWidthPromotion()
        {
            // With Width 360: a single card gets 340 and several get 340 * 9 / 10 = 306, so an
            // empty list also takes the second branch; height is 340 / 2 = 170.
            if (PromotionHighLightList.DataSet.Count == 1)
            {
                //Width bang Width, trừ đi padding-left và padding-right
                PromotionHighLightList.ItemSize = Width - 20;
            }
            else
            {
                // Width bang Width * 9/10, trừ đi padding-left và padding-right
                PromotionHighLightList.ItemSize = (Width - 20) * 9 / 10d;
            }
            PromotionHighLightList.HeightRequest = (Width - 20) / 2d;

            // Bonus tiles reuse the same two-column size as the highlighted places.
            DashboardBonus.ItemSize = CalcItemSize();
            DashboardBonus.WidthRequest = (Width - 30) / 2;
        }

        private void UpdateBookSchedule()
        {
            var bookSchedule = SessionStore.Current.BookSchedule;
            // The card is shown only when the session holds a scheduled booking.
            BookSchedule.IsVisible = bookSchedule != null;

            if (bookSchedule == null) return;

            var activeType = SessionStore.Current.VehicleTypes.FirstOrDefault(c => c.VehicleId == bookSchedule.VehicleTypeId);
            // VehicleImage stays null when no session vehicle type matches the booking's
            // VehicleTypeId.
            BookSchedule.VehicleImage = activeType?.GetIconSource(Shared.Business.Resources.Images.IcTypeAll);
            // Shown in local time as day/month and 24-hour time, for example 05/03, 14:30.
            BookSchedule.BookScheduleTime = bookSchedule.ScheduleDate.ToLocalTime().ToString("dd/MM, HH:mm");
            // Driver details appear only when both name and mobile are present; either one missing
            // shows the not-assigned text.
            if (string.IsNullOrEmpty(bookSchedule.DriverName) || string.IsNullOrEmpty(bookSchedule.DriverMobile))
            {
                BookSchedule.DriverInfo = Strings.DriverInfoBookScheduleNotExist;
            }
            else
            {
                BookSchedule.DriverInfo = string.Format(Strings.DriverInfoBookSchedule, bookSchedule.DriverName, bookSchedule.DriverMobile);
            }
        }

        #region cac cua

        private void RouteTapItem(RoutesModel routesModel)
        {
            // The list calls this overload, which starts the normal flow with no other user.
            RouteTapItem(routesModel, null);
        }

        private async void RouteTapItem(RoutesModel routesModel, User otherUser)
        {
            // When the other-booking flow handles the tap it reports true and later picks a route
            // through RouteTapItemWhenOtherBook with the chosen user; otherwise the tapped route
            // is used directly.
            if (await OtherBookingUtils.TapOtherBookRoute(routesModel, RouteTapItemWhenOtherBook)) return;

            RouteTapItemWithoutRouteCode(routesModel, otherUser);
        }

        /// <summary>
        /// Dispatches on RouteActionType: IsUpdate shows an under-development dialog, BookingCar
        /// and SelfDriving show an info popup, BookingLimousine opens a web page, and anything
        /// else, including a null RouteOption, starts a normal booking.
        /// </summary>
        private async void RouteTapItemWithoutRouteCode(RoutesModel routesModel, User otherUser)
        {
            var route = routesModel.Model;
            if (route.RouteOption?.RouteActionType == RouteActionType.IsUpdate)
            {
                await UnitDialog.Get().SetMessage(Strings.FeatureIsUnderDevelopment).Show();
            }
            else if (route.RouteOption?.RouteActionType == RouteActionType.BookingCar ||
                route.RouteOption?.RouteActionType == RouteActionType.SelfDriving)
            {
                await RoutePopup.ShowAsync(new RoutePopupModel(route.RouteOption?.ImageBanner, route.RouteOption?.PhoneNumber, route.RouteOption?.LinkWeb, route.RouteOption?.Content));
            }
            else if (route.RouteOption?.RouteActionType == RouteActionType.BookingLimousine)
            {
                // With no LinkWeb, the URL is built from the DOMAIN_LIMOUSINE config value with
                // the user's phone as userName; otherwise LinkWeb is formatted with the phone.
                var url = string.IsNullOrWhiteSpace(route.RouteOption?.LinkWeb)
                    ? ("http://" + ConfigParam.GetString("DOMAIN_LIMOUSINE") + "/customer/search?userName=" + SessionStore.User.Phone)
                    : route.RouteOption?.LinkWeb?.Formats(SessionStore.User.Phone);
                PageMap.Next(new LimousinePage(url, route.RouteName));
            }
            else
            {
                // Route, company and vehicle type are set in that order, since company and vehicle
                // depend on the route just set.
                ActiveBooked.SetRouteByAction(route);
                ActiveBooked.SetActiveCompanyByRegion();
                ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);

                // Its before-action runs only after the permission and GPS checks pass, so
                // OtherUser and the advertise-popup flag are set only when navigation happens; the
                // flag is true only for a Delivery route under IsSolsaza.
                void OnAppearingAction()
                {
                    ShowHomeBookingPage(() =>
                    {
                        ActiveBooked.OtherUser = otherUser;
                        ParameterStore.Set(ParameterStoreKey.BackRouteAdvertisePopup, SessionStore.Option.IsSolsaza && route.RouteType == RouteType.Delivery);
                    });
                }

                MainThread.BeginInvokeOnMainThread(OnAppearingAction);
            }
        }

        private void RouteTapItemWhenOtherBook(User otherUser)
        {
            // Get first item
            var itemData = RoutesList.DataSet.Where(model1 => model1.Model.RouteCode != "TUYENDATHO").FirstOrDefault(model1 => model1.Model.IsActive) ?? RoutesList.DataSet[0];
            RouteTapItemWithoutRouteCode(itemData, otherUser);
        }

        /// <summary>
        /// Books a trip to a highlighted place: rejects places whose coordinates count as origin,
        /// requires a pickup and region, sets the destination, refreshes pickup from the current
        /// position when known, and updates region and route before navigating.
        /// </summary>
        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            if (Utils.IsOrigin((double) itemData.Lat, (double) itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation, ToastDuration.Long);
                return;
            }

            if (ActiveBooked.SrcAddress == null || ActiveBooked.ActiveRegion == null)
            {
                // Not awaited: the dialog is shown and the method returns at once.
                UnitDialog.Get().SetMessage(Strings.RouteTripNoAddressAndRegion).ShowAsync();
                return;
            }

            ActiveBooked.DstAddress = new BaAddress
            {
                Name = itemData.Name,
                Lat = itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name
            };

            if (!SessionStore.IsOrigin())
            {
                // Awaited so the new pickup coordinates exist before region and route are
                // recomputed from them.
                await UpdateSrcLocationAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }

            ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);

            // Stops when the resolved route has no vehicle types; a null route passes this check.
            if (ActiveBooked.Route?.VehicleTypes.Empty() == true)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoVehiclePlate).ShowAsync();
                return;
            }

            NextHomeBookingPageWhenHighLightTapped();
        }

        protected virtual void NextHomeBookingPageWhenHighLightTapped()
        {
            // The fragment key is chosen inside the before-action, so it is set only after the
            // permission and GPS checks pass.
            ShowHomeBookingPage(() => { ParameterStore.Set(ParameterStoreKey.FragmentBookingView, RouteUtils.IsDelivery ? FragmentMap.MapDelivery : FragmentMap.MapTrip); });
        }

        private async Task UpdateSrcLocationAddress(double lat, double lng)
        {
            // Replaces the pickup with a fresh address holding only coordinates; earlier name and
            // text are dropped until geocoding fills FormattedAddress, or NoAddress on error.
            ActiveBooked.SrcAddress = new BaAddress
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };
            await new GetAddressController().OnSubscribe(new BaGeocodingRequest
                {
                    Lat = ActiveBooked.SrcAddress.Lat,
                    Lng = ActiveBooked.SrcAddress.Lng
                })
                .OnError((i, serialize) => { ActiveBooked.SrcAddress.FormattedAddress = Strings.NoAddress; })
                .OnComplete(response => { ActiveBooked.SrcAddress.FormattedAddress = UiUtils.GetAddress(response); });
        }


        protected void DashboardBonusTapItem(DashboardBonusModel dashboardBonusModel)
        {
            // Promotion items open the promotion flow; any other bonus type is treated as an
            // advertisement link.
            if (dashboardBonusModel.DashboardBonusType == DashboardBonusType.Promotion)
            {
                PromotionTapItem(dashboardBonusModel.PromotionItemViewModel);
                return;
            }

            AdvertiseTapItem(dashboardBonusModel.LinkAdvertise);
        }

        /// <summary>
        /// Opens the promotion detail page. Cancel goes back and clears the promotion; Confirm
        /// checks the code with the server and on success stores it, putting Money into MoneySale
        /// for Money type or PercentSale for Percent type, the other field 0, so Percent with Money
        /// 10 gives PercentSale 10.
        /// </summary>
        protected void PromotionTapItem(PromotionItemViewModel promotionItemViewModel)
        {
            void CancelAction()
            {
                PageMap.Back();
                ActiveBooked.ResetPromotion();
            }

            async void ConfirmAction()
            {
                await WaitDialog.Show(Strings.CheckingPromotion);
                var promotionDashboardResponse = await CheckPromotionDashboard(promotionItemViewModel.Code);
                await WaitDialog.Dismiss();

                // A null response, including the one returned for an empty code, is treated as
                // failure like a non-success status.
                if (promotionDashboardResponse == null || promotionDashboardResponse.Status != (int) Status.Success)
                {
                    var msg = string.IsNullOrEmpty(promotionDashboardResponse?.Message) ? Strings.PromotionFailAlert : UiUtils.GetServerString(promotionDashboardResponse?.Message);

                    await UnitDialog.Get().SetMessage(msg).SetAcceptAction(_ =>
                    {
                        // Accepting the failure dialog reloads the promotion lists and leaves the
                        // detail page.
                        MainThread.BeginInvokeOnMainThread(GetData);
                        PageMap.Back();
                    }).Show();
                    return;
                }


                //set giá trị chiết khấu theo mã khuyến mãi
                ActiveBooked.PromotionStore = new PromotionStore
                {
                    Code = promotionItemViewModel.Code,
                    PromoteFormat = promotionItemViewModel.PromoteType,
                    MoneySale = promotionItemViewModel.PromoteType == PromoteType.Money
                        ? promotionItemViewModel.Money
                        : 0,
                    PercentSale = promotionItemViewModel.PromoteType == PromoteType.Percent
                        ? promotionItemViewModel.Money
                        : 0,
                    PromotionInfo = promotionItemViewModel.Model,
                };

                // Leaves the detail page before the booking page opens, with the PromotionStore
                // set above.
                PageMap.Back();
                ShowHomeBookingPage();
            }

            PageMap.Next(new PromotionDetail(new PromotionDetailParam(promotionItemViewModel) {Cancel = CancelAction, Confirm = ConfirmAction}));
        }

        private async void AdvertiseTapItem(string linkWeb)
        {
            // Opens the advertisement link in the system's preferred browser.
            PageMap.ShowSystemPreferredWeb(linkWeb);
        }

        private static async Task<PromotionDashboardResponse> CheckPromotionDashboard(string code)
        {
            // An empty or null code returns null without a request.
            if (string.IsNullOrEmpty(code)) return default;
            var user = SessionStore.User;
            var request = new PromotionDashboardRequest
            {
                CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code,
                UserName = user.Phone,
                Password = user.Password,
                FromCoordinateLat = SessionStore.ActiveBooked.SrcAddress.Lat,
                FromCoordinateLng = SessionStore.ActiveBooked.SrcAddress.Lng
            };
            return await new CheckPromotionDashboardController().Post(request);
        }

        private void PromotionHighLightTapItem(PromotionItemViewModel obj)
        {
            // Highlighted promotions take the same path as promotions in the bonus list.
            PromotionTapItem(obj);
        }

        #endregion

        #region cac ham private
        /// <summary>
        /// Integer row width per route: with Width 360, 3 routes give (360 - 60) / 3 = 100 and 6
        /// routes give 300 / 4 = 75.
        /// </summary>
        private int CalcWidth(int count)
        {
            var width = Width - 60;
            if (count <= RouteMaxItem)
            {
                return width / count;
            }

            return width / RouteMaxItem;
        }

        #endregion
        #region ITabItem
        #region ITabReload
        public void OnTabReload()
        {
            // A reload from the tab host repeats the full creation path, including the booking
            // redirect and notification replay.
            OnCreateView();
        }

        #endregion

        #region ITabUpdate
        public virtual async void OnTabUpdate()
        {

        }
        #endregion

        #region ITabAppear
        public virtual async void OnTabAppearView()
        {
            // Appearing again refreshes only header, region and routes; places and promotions are
            // not reloaded here.
            OnAppearView();
        }

        public virtual void OnTabDisappearView()
        {
        }

        #endregion

        #endregion
        
        protected virtual void AccountExecute()
        {
            PageMap.NavigationNextPage.ShowAccountPage();
        }

        /// <summary>
        /// Navigates to booking only after location permission and GPS both pass. Each failed gate
        /// shows a Settings dialog; accepting re-checks and, if now granted, calls this method
        /// again with the same beforeAction, so both gates are checked again, or opens the relevant
        /// settings.
        /// </summary>
        protected async void ShowHomeBookingPage(Action beforeAction=null)
        {
            // Check permission location
            if (!await PermissionUtils.IsLocationPermission())
            {
                await PairDialog
                    .Get()
                    .SetMessage(Strings.EnterLocationAlert)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(async page => 
                    {
                        if (await PermissionUtils.IsLocationPermission())
                        {
                            ShowHomeBookingPage(beforeAction);
                        }
                        else
                        {
                            NativeHelperService.Current.OpenAppSetting();
                        }
                    })
                    .Show();
                return;
            }

            // Check gps is enable
            if (!await FuseLocationService.EnableGps())
            {
                await PairDialog.Get().SetMessage(Strings.GpsNotEnabled)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(async page =>
                    {
                        if (await FuseLocationService.EnableGps())
                        {
                            // Location updates are restarted before retrying, once GPS is on.
                            await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
                            ShowHomeBookingPage(beforeAction);
                        }
                        else  FuseLocationService.OpenLocationSettings();
                    }).Show();
                return;
            }

            // Runs at most once per successful pass, right before navigation.
            beforeAction?.Invoke();

            // Start map
            NextHomeBookingPage();
        }

        protected virtual void NextHomeBookingPage()
        {
            // Virtual hook so subclasses can replace the final navigation step.
            PageMap.NextHomeBookingPage();
        }
    }
}
