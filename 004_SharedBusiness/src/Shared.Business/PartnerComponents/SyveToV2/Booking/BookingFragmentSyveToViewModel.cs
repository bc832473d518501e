/*
 * Drives a booking dashboard screen. The constructor reads the dashboard config, builds the list
 * and carousel view models, and sizes them from the device width. When content is set, it fetches
 * a promotion count for the badge, starts both slides and rebuilds the grouped highlight-place
 * views; on the main thread it loads stored highlight places and then the promotions and
 * advertisements. Tap handlers send a promotion through a server-checked confirm step, open
 * advertisements in the system browser, or make a highlight place the trip destination. Each path
 * that goes on to booking passes through ShowHomeBookingPage, which requires location permission
 * and GPS; shared state is the session's user and active booking plus the static DashboardConfig.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components;
using Shared.Business.Components.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.ApiPromotion;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using PageMap = Shared.Business.PageMap;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.WeldeMex;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Connect.Http.Sync.Model;
using Syncfusion.DataSource.Extensions;
using Color = Xamarin.Forms.Color;
using Constant = Shared.Connect.Constant;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    /// <summary>
    /// SetContent overrides the base hook and runs the base implementation before any of its own
    /// loading.
    /// </summary>
    public class BookingFragmentSyveToViewModel : BookingFragmentG7V3ViewModel
    {
        #region Fields
        
        /// <summary>
        /// Top and bottom insets, set once by InitVerticalPadding: zero on Android, the native
        /// safe-area insets elsewhere.
        /// </summary>
        private Thickness _paddingTop;
        private Thickness _paddingBottom;
        private Thickness _marginFastBook;
        private SlideInfoViewModel _recommendSlide;
        private SlideInfoViewModel _advertiseSlide;

        #endregion
        
        /// <summary>
        /// Non-highlight promotions followed by dashboard-sale advertisements; the list is built
        /// with a null tap handler, so its taps arrive through DashboardBonusTapCommand instead.
        /// </summary>
        public SfListViewViewModel<DashboardBonusModel> DashboardBonus { get; set; }
        public Thickness PaddingTop
        {
            get => _paddingTop;
            set => SetProperty(ref _paddingTop, value);
        }
        public Thickness PaddingBottom
        {
            get => _paddingBottom;
            set => SetProperty(ref _paddingBottom, value);
        }
        public Thickness MarginFastBook
        {
            get => _marginFastBook;
            set => SetProperty(ref _marginFastBook, value);
        }
        public SlideInfoViewModel RecommendSlide
        {
            get => _recommendSlide;
            set
            {
                SetProperty(ref _recommendSlide, value);
            }
        }

        /// <summary>
        /// Highlighted promotions only; taps go to PromotionHighLightTapItem, which logs and then
        /// uses the same confirm flow as bonus promotions.
        /// </summary>
        public SfListViewViewModel<PromotionItemViewModel> PromotionHighLightList { get; set; }

        /// <summary>
        /// Cap on items per highlight group, passed to each HorizontalScrollListView_SyveTo; starts
        /// at 5 and is replaced by the server's MaxItem when LoadHighlightLocation succeeds.
        /// </summary>
        private int HighlightMaxItem { get; set; } = 5;
        public DelegateCommand<DashboardBonusModel> DashboardBonusTapCommand { get; set; }

        /// <summary>
        /// One horizontal scroll view per highlight group, in group sort order; UpdateContentView
        /// clears and refills it.
        /// </summary>
        public ObservableCollection<View> ContentViewList { get; set; }
        
        public SfListViewViewModel<DashboardHighLight> HighLightPlaces { get; set; }
        
        /// <summary>
        /// Static, so every new instance overwrites it in its constructor; both carousels take
        /// their slider time from it.
        /// </summary>
        public static DashboardConfig DashboardConfig { get; private set; }
        
        /// <summary>
        /// Captured when the field initializes, before the constructor body runs; every size below
        /// derives from it, and sizes already computed are not redone if it changes.
        /// </summary>
        public int Width = Utils.DeviceWidth;
        
        public SlideInfoViewModel AdvertiseSlide
        {
            get => _advertiseSlide;
            set
            {
                SetProperty(ref _advertiseSlide, value);
            }
            
        }

        /// <summary>
        /// Order matters: DashboardConfig must be read before the slides are built from its
        /// SliderTime, and both slides must exist before CalculateSizeCarousel writes their sizes.
        /// </summary>
        public BookingFragmentSyveToViewModel()
        {
            DashboardConfig = ConfigParam.GetDashboardConfig();
            HighLightPlaces =
                new SfListViewViewModel<DashboardHighLight>(HighLightTapItem, 2000);
            DashboardBonus =
                new SfListViewViewModel<DashboardBonusModel>(null, 2000);
            
            PromotionHighLightList = new SfListViewViewModel<PromotionItemViewModel>(PromotionHighLightTapItem, 2000);
            InitVerticalPadding();
            RecommendSlide = new SlideInfoViewModel(DashboardConfig.SliderTime);
            AdvertiseSlide = new SlideInfoViewModel(DashboardConfig.SliderTime);
            DashboardBonusTapCommand = new DelegateCommand<DashboardBonusModel>(DashboardBonusTapItem, 2000);
            CalculateSizeCarousel();

            ContentViewList = new ObservableCollection<View>();
        }

        /// <summary>
        /// GetSaleOffNumber returns void, so the awaited Task.Run completes when that method first
        /// yields, not when the count arrives; the badge may therefore update after the steps
        /// below.
        /// </summary>
        protected override async void SetContent()
        {
            base.SetContent();
            await Task.Run(GetSaleOffNumber);
            RecommendSlide.OnAppearView();
            AdvertiseSlide.OnAppearView();
            // UpdateContentView is async void and not awaited, so the group views are rebuilt
            // while GetPlaceList and GetData wait in the main-thread queue.
            UpdateContentView();
            MainThread.BeginInvokeOnMainThread(GetPlaceList);
            MainThread.BeginInvokeOnMainThread(GetData);
        }

        #region Promotion & Advertise

        /// <summary>
        /// Requests sale-off codes for the home step from the active booking's source and
        /// destination coordinates, with company 0 when none is set. A null response counts as an
        /// error and is ignored, so only a non-null response reaches UpdateDataV5.
        /// </summary>
        protected async void GetData()
        {
            if (!Utils.IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }

            var r = new GetSaleOffCodeV5Request
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CoordinateLat = ActiveBooked.SrcAddress.Lat,
                CoordinateLong = ActiveBooked.SrcAddress.Lng,
                ToCoordinateLat = ActiveBooked.DstAddress.Lat,
                ToCoordinateLong = ActiveBooked.DstAddress.Lng,
                AppStep = PromoteSortType.HOME,
                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0,
            };
            await new GetSaleOffCodeV5Controller().OnSubscribe(r)
                .IsError(response => response == null)
                .OnError((i, response) =>
                {
                })
                .OnComplete(UpdateDataV5);
        }
        /// <summary>
        /// Splits PromotionList by the Highlight flag and replaces both data sets. For example, 2
        /// highlighted and 3 plain promotions plus 1 dashboard-sale advertisement give 2 highlight
        /// items and 4 bonus cards, with the advertisement last.
        /// </summary>
        private void UpdateDataV5(GetSaleOffCodeV5Response response)
        {
            PromotionHighLightList.DataSet = response.PromotionList.Where(c => c.Highlight)
                .Select(c => new PromotionItemViewModel(c, null)).ToObservableCollection();
            List<DashboardBonusModel> promotionSale = response.PromotionList
                .Where(c => !c.Highlight)
                .Select(c => new DashboardBonusModel(c)).ToList();
            // Advertises may be null, and then advertiseSale is null too; the check below appends
            // only when at least one such advertisement exists.
            List<DashboardBonusModel> advertiseSale = response.Advertises?.Where(model => model.Type == AdvertiseEnum.ADVERTISE_DASHBOARD_SALE)
                .Select(c => new DashboardBonusModel(c)).ToList();

            if (advertiseSale != null && advertiseSale.Any())
            {
                promotionSale.AddRange(advertiseSale);
            }
            
            DashboardBonus.DataSet = promotionSale.ToObservableCollection();
            CalcWidthPromotion();
            
            // 2.4.5.0 Carousel quảng cáo trên dashboard
            RecommendSlide.DataSet = response.Advertises?.Where(model => model.Type == AdvertiseEnum.RECOMMEND).Select(model => new DashboardBonusViewModel(model)).ToObservableCollection();
            // Rotation starts only with two or more slides. A single slide shows without rotating,
            // visibility needs at least one, and a null DataSet fails both patterns, so the slide
            // is hidden.
            if (RecommendSlide.DataSet is { Count: > 1 })
            {
                RecommendSlide.Start();
            }

            RecommendSlide.IsVisible = RecommendSlide.DataSet is { Count: > 0 };
            
            AdvertiseSlide.DataSet = response.Advertises?.Where(model => model.Type == AdvertiseEnum.ADVERTISE).Select(model => new DashboardBonusViewModel(model)).ToObservableCollection();
            if (AdvertiseSlide.DataSet is { Count: > 1 })
            {
                AdvertiseSlide.Start();
            }
            AdvertiseSlide.IsVisible = AdvertiseSlide.DataSet is { Count: > 0 };
        }

        /// <summary>
        /// Everything is based on Width minus 20. With Width 400, a single highlight is 380 wide,
        /// and several are 342 each so the next one shows at the edge; the list is 190 high.
        /// </summary>
        protected void CalcWidthPromotion()
        {
            if (PromotionHighLightList.DataSet.Count == 1)
            {
                PromotionHighLightList.ItemSize = Width - 20;
            }
            else
            {
                PromotionHighLightList.ItemSize = ((Width - 20) * 9 / 10d);
            }

            PromotionHighLightList.HeightRequest = (Width - 20) / 2d;

            // Bonus cards share CalcItemSize with the highlight places; the width uses integer
            // division, so Width 400 gives 185.
            DashboardBonus.ItemSize = CalcItemSize();
            DashboardBonus.WidthRequest = (Width - 30) / 2;
        }
        

        #endregion
        
        #region Advertise/Recommend

        // 2.4.5.0: Carousel quảng cáo trên dashboard
        public void UpdateCasualView(CarouselView advertiseCarouselView, CarouselView recommendCarouselView)
        {
            // Each slide gets its own carousel view; the unread-news count is then saved to the
            // session through UpdateNotifyNumber.
            AdvertiseSlide.CarouselView = advertiseCarouselView;
            RecommendSlide.CarouselView = recommendCarouselView;

            UiUtils.CountUnreadNews(UpdateNotifyNumber);
        }

        #endregion

        /// <summary>
        /// Loads highlight places from local storage and orders them by Sort, setting sizes only
        /// when at least one place exists. LoadHighlightLocation also writes
        /// HighLightPlaces.DataSet, so whichever finishes last decides its contents.
        /// </summary>
        private void GetPlaceList()
        {
            List<HighLightAddress> highlightaddress = HighLightAddressDao.All();

            HighLightPlaces.DataSet = highlightaddress?.Select(DashboardHighLight.Map).OrderBy(item => item.Sort)
                .ToObservableCollection();

            if (HighLightPlaces.DataSet.Empty())
            {
                return;
            }
            
            HighLightPlaces.ItemSize = CalcItemSize();
            HighLightPlaces.WidthRequest = (Width - 30) / 2;
        }

        /// <summary>
        /// Half of Width minus 30, using integer division, plus 70. Width 400 gives 185 + 70 = 255,
        /// and Width 401 also gives 255, because 371 / 2 truncates to 185.
        /// </summary>
        protected double CalcItemSize()
        {
            return (Width - 30) / 2 + 70;
        }

        #region Promotion

        /// <summary>
        /// Builds the request from the session's active booking, using 0 for a missing coordinate
        /// or company. With API V2024110100 the server returns a count directly. Otherwise the size
        /// of the returned promotion list becomes the badge, and a null list counts as 0. Errors,
        /// empty results and finish are ignored, so the badge keeps its previous value.
        /// </summary>
        private async void GetSaleOffNumber()
        {
            var r = new GetSaleOffCodeV5Request
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CoordinateLat = SessionStore.ActiveBooked.SrcAddress?.Lat ?? 0,
                CoordinateLong = SessionStore.ActiveBooked.SrcAddress?.Lng ?? 0,
                ToCoordinateLat = SessionStore.ActiveBooked.DstAddress?.Lat ?? 0,
                ToCoordinateLong = SessionStore.ActiveBooked.DstAddress?.Lng ?? 0,
                Distance = SessionStore.ActiveBooked.DistanceAb,
                CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
            };
            if (VersionApiExtension.IsEnable(VersionApi.V2024110100))
            {
                await new GetCountSaleOffCodeController().OnSubscribe(r)
                    .OnError((i, response) =>
                    {
                        
                    }).OnNoResult(res =>
                    {
                        
                    }).OnFinish(() =>
                    {
                        
                    }).OnComplete(response =>
                    {
                        ConfirmBookingProperty.PromotionViewModel.UpdateBadgeNumber(response.Count);
                    });
            }
            else
            {
                await new GetSaleOffCodeV5Controller().OnSubscribe(r)
                    .OnError((i, response) =>
                    {
                    
                    }).OnNoResult(res =>
                    {
                    
                    }).OnFinish(() =>
                    {
                    
                    }).OnComplete(response =>
                    {
                        ConfirmBookingProperty.PromotionViewModel.UpdateBadgeNumber(response.PromotionList?.Count ?? 0);
                    });
            }
        }

        /// <summary>
        /// Cancel goes back and clears any promotion on the active booking. Confirm shows a waiting
        /// dialog while the code is checked with the server. A null response or a nonzero Status
        /// shows the server message, or a default alert when the message is empty; accepting it
        /// reloads promotions and goes back.
        /// </summary>
        protected void PromotionTapItem(PromotionItemViewModel promotionItemViewModel)
        {
            PageMap.Next(new PromotionDetail(new PromotionDetailParam(promotionItemViewModel)
            {
                Cancel = () =>
                {
                    PageMap.Back();
                    ActiveBooked.ResetPromotion();
                },
                Confirm = async () =>
                {
                    await WaitDialog.Show(Strings.CheckingPromotion);
                    PromotionDashboardResponse response =
                        await CheckPromotionDashboard(promotionItemViewModel.Code);
                    await WaitDialog.Dismiss();

                    if (response == null || response.Status != 0)
                    {
                        await UnitDialog.Get()
                            .SetMessage(string.IsNullOrEmpty(response?.Message) ? Strings.PromotionFailAlert : UiUtils.GetServerString(response?.Message))
                            .SetAcceptAction(_ =>
                            {
                                MainThread.BeginInvokeOnMainThread(GetData);
                                PageMap.Back();
                            })
                            .Show();
                    }
                    else
                    {
                        // Only status 0 stores the promotion. The item's Money goes to MoneySale
                        // for MONEY types or to PercentSale for PERCENT types, and the other field
                        // is 0; a PERCENT item with Money 10 gives PercentSale 10 and MoneySale 0.
                        ActiveBooked.PromotionStore = new PromotionStore()
                        {
                            Code = promotionItemViewModel.Code,
                            PromoteFormat = promotionItemViewModel.PromoteType,
                            MoneySale = promotionItemViewModel.PromoteType == PromoteType.MONEY
                                ? promotionItemViewModel.Money
                                : 0,
                            PercentSale = promotionItemViewModel.PromoteType == PromoteType.PERCENT
                                ? promotionItemViewModel.Money
                                : 0,
                            PromotionInfo = promotionItemViewModel.Model,
                        };

                        // Leaves the detail page before ShowHomeBookingPage runs its location
                        // checks.
                        PageMap.Back();

                        ShowHomeBookingPage();
                    }
                },
            }));
        }

        /// <summary>
        /// A null or empty code returns null without any request, which the caller treats as a
        /// failed check. Otherwise it posts the code with the user's credentials, the company key
        /// (0 when absent) and the active booking's source coordinates.
        /// </summary>
        private static async Task<PromotionDashboardResponse> CheckPromotionDashboard(string code)
        {
            if (string.IsNullOrEmpty(code)) return null;
            User user = SessionStore.User;
            PromotionDashboardRequest promotionDashboardRequest = new PromotionDashboardRequest()
            {
                CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code,
                UserName = user.Phone,
                Password = user.Password,
                FromCoordinateLat = SessionStore.ActiveBooked.SrcAddress.Lat,
                FromCoordinateLng = SessionStore.ActiveBooked.SrcAddress.Lng,
            };
            return await new CheckPromotionDashboardController().Post(promotionDashboardRequest);
        }
        #endregion
        private void PromotionHighLightTapItem(PromotionItemViewModel obj)
        {
            Logger.Debug("PromotionHighLightTapItem");
            PromotionTapItem(obj);
        }

        /// <summary>
        /// Bonus cards mix both kinds. Promotion cards take the confirm flow, and any other type is
        /// treated as an advertisement whose LinkAdvertise opens in the system browser.
        /// </summary>
        protected void DashboardBonusTapItem(DashboardBonusModel dashboardBonusModel)
        {
            Logger.Debug("DashboardBonusTapItem");
            if (dashboardBonusModel.DashboardBonusType == DashboardBonusType.Promotion)
            {
                PromotionTapItem(dashboardBonusModel.PromotionItemViewModel);
            }
            else
            {
                AdvertiseTapItem(dashboardBonusModel.LinkAdvertise);
            }
        }
        
        private void AdvertiseTapItem(string linkWeb)
        {
            PageMap.ShowSystemPreferredWeb(linkWeb);
        }

        /// <summary>
        /// A place at the origin coordinates is treated as having no location and only shows a
        /// toast. Both a source address and an active region are required before the place becomes
        /// the destination; its address falls back to its name when blank.
        /// </summary>
        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            Logger.Debug("HighLightTapItem");
            if (Utils.IsOrigin(itemData.Lat, itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation, Shared.Core.Constant.ToastDuration.LONG);
                return;
            }

            if (ActiveBooked.SrcAddress == null || ActiveBooked.ActiveRegion == null)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoAddressAndRegion).ShowAsync();
                return;
            }

            ActiveBooked.DstAddress = new BaAddress()
            {
                Name = itemData.Name,
                Lat = itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name,
            };
            if (!SessionStore.IsOrigin())
            {
                UpdateFromAddress(ActiveBooked.SrcAddress);
            }

            // Refreshes booking data from the source coordinates after the destination change. A
            // route with an empty vehicle-type list stops here with a message, while a null route
            // does not block navigation.
            ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);

            if (ActiveBooked.Route?.VehicleTypes.Empty() ?? false)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoVehiclePlate).ShowAsync();
                return;
            }
            NextHomeBookingPageWhenHighLightTapped();
        }

        protected void NextHomeBookingPageWhenHighLightTapped()
        {
            ShowHomeBookingPage();
        }

        /// <summary>
        /// Opens the confirm fragment only when location permission is granted and GPS is on. Each
        /// failed check shows a dialog whose accept action checks again: if the condition now
        /// holds, the method calls itself with the same beforeAction; otherwise it opens the app or
        /// location settings. beforeAction runs only on the pass that navigates.
        /// </summary>
        public async void ShowHomeBookingPage(Action beforeAction = null)
        {
            if (!await PermissionUtils.IsLocationPermission())
            {
                await PairDialog.Get().SetMessage(Strings.EnterLocationAlert)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(async void (page) =>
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
            }
            else if (!await FuseLocationService.EnableGps())
            {
                await PairDialog.Get().SetMessage(Strings.GpsNotEnabled)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(async void (page) =>
                    {
                        if (await FuseLocationService.EnableGps())
                        {
                            // Restarts location updates before the retry, since GPS has just been
                            // turned on.
                            await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
                            ShowHomeBookingPage(beforeAction);
                        }
                        else
                        {
                            FuseLocationService.OpenLocationSettings();
                        }
                    })
                    .Show();
            }
            else
            {
                beforeAction?.Invoke();
                NextFragment.ShowConfirmFragment();
            }
        }

        /// <summary>
        /// Android gets zero padding; other platforms pad the top and bottom by the native
        /// safe-area insets. The fast-book margin has a bottom of -50 on every platform.
        /// </summary>
        public void InitVerticalPadding()
        {
            if (AndroidVersion.Android)
            {
                PaddingTop = new Thickness(0);
                PaddingBottom = new Thickness(0);
            }
            else
            {
                Thickness safeAreaInset = NativeHelperService.Current.GetSafeAreaInset();
                PaddingTop = new Thickness(0, safeAreaInset.Top, 0, 0);
                PaddingBottom = new Thickness(0, 0, 0, safeAreaInset.Bottom);
            }

            int bottom = -50;
            MarginFastBook = AndroidVersion.Android
                ? new Thickness(0, 0, 0, bottom)
                : new Thickness(0, 0, 0, bottom);
        }
        
        #region Highlight
        /// <summary>
        /// Fetches highlight places with group 0 for the first company in the session, or company 0
        /// when there is none. An error or an empty address list hides the highlight list; success
        /// replaces HighlightMaxItem and the DataSet with the server's values.
        /// </summary>
        private async Task LoadHighlightLocation()
        {
            await new GetHighlightLocationController().OnSubscribe(new HighlightLocationRequest()
                {
                    GroupId = 0,
                    CompanyId = SessionStore.Current.Companies.FirstOrDefault()?.CompanyKey ?? 0
                })
                .OnError((i, response) =>
                {
                    HighLightPlaces.IsVisible = false;
                })
                .IsNoResult(result =>
                    result.Data.HighlightAddressList.Count == 0
                ).OnNoResult(result =>
                {
                    HighLightPlaces.IsVisible = false;
                })
                .OnComplete(data =>
                {
                    HighlightMaxItem = data.MaxItem;
                    HighLightPlaces.DataSet = data.HighlightAddressList
                        .Select(DashboardHighLight.Map).ToObservableCollection();
                });
        }

        #endregion
        
        /// <summary>
        /// Waits for the server's highlight places, then groups them by GroupId. Places with a
        /// blank group name get the PlacePriorityTitle name and sort -1. Grouping still uses the
        /// id, so blank groups with different ids stay apart. Groups with Sort 2 and 1 plus a blank
        /// one end up ordered blank, 1, 2.
        /// </summary>
        private async void UpdateContentView()
        {
            var dictionary = new Dictionary<int, List<DashboardHighLight>>();
            
            await LoadHighlightLocation();

            HighLightPlaces?.DataSet?.ForEach(item =>
            {
                if (string.IsNullOrWhiteSpace(item.Group.GroupName))
                {
                    item.Group.Sort = -1;
                    item.Group.GroupName = Strings.PlacePriorityTitle;
                }
                
                if (dictionary.ContainsKey(item.Group.GroupId))
                {
                    dictionary.TryGet(item.Group.GroupId)?.Add(item);
                }
                else
                {
                    dictionary.Add(item.Group.GroupId, new List<DashboardHighLight> { item });
                }
            });
            
            // Cleared only after loading, so the previous views stay on screen during the request.
            ContentViewList.Clear();
            
            var groupedList = dictionary.ToList();
            
            // Groups are ordered by the Sort of their first member's group; within each group,
            // items are ordered by their own Sort before the view is built.
            groupedList.Sort(GroupSort);
            
            groupedList.ForEach(pair =>
            {
                pair.Value.Sort(ItemSort);
                var list = pair.Value.ToList();
                HighlightGroup group = pair.Value.FirstOrDefault()?.Group;

                
                ContentViewList.Add(new HorizontalScrollListView_SyveTo(list, group, HighlightMaxItem, NextFragment));
            });
        }

        /// <summary>
        /// Ascending by Sort through subtraction; a negative result places x1 before y1.
        /// </summary>
        private static int ItemSort(DashboardHighLight x1, DashboardHighLight y1)
        {
            return x1.Sort - y1.Sort;
        }

        /// <summary>
        /// Compares the Group.Sort of each list's first item, using 0 when the item or its group is
        /// missing.
        /// </summary>
        private static int GroupSort(KeyValuePair<int, List<DashboardHighLight>> x, KeyValuePair<int, List<DashboardHighLight>> y)
        {
            return (x.Value.FirstOrDefault()?.Group?.Sort ?? 0) - (y.Value.FirstOrDefault()?.Group?.Sort ?? 0);
        }

        /// <summary>
        /// Both carousels span Width minus 20. The recommend carousel is half as tall as it is wide
        /// and the advertise carousel a quarter; with Width 400 that gives 380 by 190 and 380 by
        /// 95.
        /// </summary>
        private void CalculateSizeCarousel()
        {
            RecommendSlide.CarouselWidth = Width - 20;
            RecommendSlide.CarouselHeight = RecommendSlide.CarouselWidth / 2d;
            
            AdvertiseSlide.CarouselWidth = Width - 20;
            AdvertiseSlide.CarouselHeight = AdvertiseSlide.CarouselWidth / 4d;
        }

        /// <summary>
        /// Stores the unread-news count reported by UiUtils.CountUnreadNews on the current session.
        /// </summary>
        private static void UpdateNotifyNumber(int notifyNumber)
        {
            SessionStore.Current.NotificationNumber = notifyNumber;
        }

    }
}
