/*
 * Drives app startup from first screen to the first real page. The permission step leads to
 * HandlePermissionsStateSuccess, which enables logging and asks for notification permission, then
 * SyncDataWithNet migrates SQLite, checks the network and either runs a gateway domain check or
 * goes straight to SyncData. SyncData hands this view model to SyncDataV7Process, so the public
 * ShowSyncSuccess, ShowSyncError, ShowWaiting, HideWaiting and GetVersionData methods are the
 * entry points open to it. On success, LoadSyncData rebuilds the landmark, route and vehicle type
 * tree into SessionStore and restores an unfinished booking, and a theme-specific
 * NavigationNextPage is stored before the partner strategy takes over. State is shared through the
 * static SessionStore, SharedCache, ConfigParam and PageMap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FFImageLoading;
using FFImageLoading.Config;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Base;
using Shared.Business.Components.Account;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.GetWay;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Storage.SQLiteMigrate;
using Shared.Business.Utilities;
using Shared.Business.VersionConfig;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.GateWay;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.Sync;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using StringMap = System.Collections.Generic.Dictionary<string, dynamic>;
using Xamarin.Essentials;
using Xamarin.Forms;
using Point = Xamarin.Forms.Point;
using Xamarin.Forms.GoogleMaps;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Shared.Business.Components.LoadApp.SyncData;

namespace Shared.Business.Components.LoadApp
{
    public class LoadScreenViewModel : BaseViewModel, ISyncDataViewModel
    {
        /// <summary>
        /// Gate for the Android storage permission step; it holds a back-reference so it can resume
        /// startup through HandlePermissionsStateSuccess.
        /// </summary>
        private readonly LoadScreenStoragePermission _permission;

        /// <summary>
        /// Built lazily on the first sync failure and reused, so the IsShowing check in
        /// ShowSyncError can recognise it and avoid stacking copies.
        /// </summary>
        private AbstractPopup _popupPageError;
        /// <summary>
        /// Built lazily the first time GPS is found off and reused, for the same IsShowing check in
        /// ShowNextPage.
        /// </summary>
        private AbstractPopup _popupEnableGps;

        /// <summary>
        /// Partner strategy picked once in the constructor; LoadScreenByG7 is assigned to this
        /// field, so it is a LoadScreenByStaxi subtype.
        /// </summary>
        private readonly LoadScreenByStaxi _loadScreenByPartner;

        public ImageViewModel LogoViewModel { get; set; }

        public ViewViewModel Waiting { get; set; }

        public LoadScreenViewModel()
        {
            // Must run before the partner choice below, which reads SessionStore.Option.IsTaxiG7.
            SessionStore.Init();
            LogoViewModel = Constants.LoadScreenImage;
            _permission = new LoadScreenStoragePermission(this);
            Waiting = new ViewViewModel
            {
                IsVisible = false,
                BgColor = Colors.Primary,
            };

            _loadScreenByPartner = SessionStore.Option.IsTaxiG7 ? new LoadScreenByG7(this) : new LoadScreenByStaxi(this);
        }

        /// <summary>
        /// Clears any leftover order, configures the image loader, loads config and then starts the
        /// permission chain through OnAppearView.
        /// </summary>
        public override void OnCreateView()
        {
            base.OnCreateView();
            OrderStore.Clear();

            // FFImageLoading is given its own HttpClient, built on a handler whose client
            // certificate option is Manual.
            var handler = new HttpClientHandler();
            handler.ClientCertificateOptions = ClientCertificateOption.Manual;

            ImageService.Instance.Initialize(new Configuration()
            {
                HttpClient = new HttpClient(handler)
            });

            // The very first launch loads the resource config and later launches load the default
            // config; LoadSyncData loads the default config again after a successful sync.
            if (VersionTracking.IsFirstLaunchEver)
            {
                ConfigParam.LoadResourceConfig();
            }
            else
            {
                ConfigParam.LoadDefaultConfig();
            }

            OnAppearView();
        }

        public override void OnAppearView()
        {
            _permission.OnAppearView();
        }

        /// <summary>
        /// Only request code 7 is handled: location updates are restarted and navigation is
        /// retried; any other code is ignored.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, StringMap data = null)
        {
            if (requestCode == 7)
            {
                await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
                ShowNextPage();
            }
        }

        private async void HandlePermissionsStateSuccess()
        {
            // Logging is switched on here, so the check of Logger.IsEnable in
            // LoadScreenStoragePermission only sees a value set earlier. ClearPre3Days receives 3.
            Logger.IsEnable = true;
            Logger.ClearPre3Days(3);
            // The notification prompt is awaited so it is answered before the sync and its dialogs
            // begin.
            await NotificationDependencyService.Current.RequestUserNotificationPermissionAsync();
            SyncDataWithNet();
        }

        private async void SyncDataWithNet()
        {
            // Migration runs before any DAO read below, including the UserDao read and later
            // LoadSyncData.
            SqLiteHelper.Migrate();

            // With no network, startup stops at a dialog. Accept retries the whole method if the
            // network is back, otherwise it opens Wi-Fi settings with code 3. Cancel opens the
            // call popup with this method as its retry callback.
            if (!Utils.IsNetConnected())
            {
                await LfPopupPage.DismissAll();
                await PairDialog.Get()
                                .SetCloseWhenBackgroundIsClicked(false)
                                .SetMessage(Strings.NotNetwork)
                                .SetAcceptLabel(Strings.BtnSetting)
                                .SetAcceptAction(x =>
                                {
                                    if (Utils.IsNetConnected())
                                    {
                                        SyncDataWithNet();
                                    }
                                    else
                                    {
                                        NativeHelperService.Current.OpenWifiSettings(3);
                                    }
                                })
                                .SetCancelLabel(Strings.BtnCall)
                                .SetCancelAction(x => PageMap.ShowCallPopup(SyncDataWithNet))
                                .Show();
                return;
            }

            // Only sets Waiting.IsVisible; the returned task is already complete.
            await ShowWaiting();

            // Falls back to an empty User so later IsRegister and Phone reads have an object to
            // work with.
            SessionStore.User = UserDao.GetLastOrDefault() ?? new User();
            Log(nameof(SessionStore.User), SessionStore.User);

            // A gateway check runs when any of three cases holds: the partner enables the gateway
            // and the BA gateway option is set, or a cached AppId is present and differs from this
            // package name, or the connection env is a test env. Otherwise cached host realms are
            // deleted and the sync runs directly.
            if ((_loadScreenByPartner.IsEnableGateWay && SessionStore.Option.IsBaGateWay) ||
                (!string.IsNullOrWhiteSpace(SharedCache.AppId) && SharedCache.AppId != AppInfo.PackageName) ||
                ConnectionEnvUtils.IsTest(SharedCache.ConnectionEnv))
            {
                CheckGateWay();
            }
            else
            {
                HostRealmDao.RemoveAll();
                await SyncData();
            }
        }

        private void CheckGateWay()
        {
            // Cached hosts are put in SessionStore and passed as LocalHosts to the check.
            SessionStore.GateWays = HostRealmDao.GetDictionary();
            GateWayProcess.CheckGateWay(new CheckGateWayParam<HttpResponse<CustomerSyncDomainV2Response>>
            {
                LocalHosts = SessionStore.GateWays,
                Callback = async response =>
                {
                    var data = response.Data;
                    // While the server domain is Updating, only a notice is shown and SyncData is
                    // skipped, so the waiting view stays up. A null Data continues to the sync.
                    if (data != null && data.DomainStatus == GateWayDomainStatus.Updating)
                    {
                        UiUtils.ShowSyncUpdatingNotify();
                        return;
                    }
                    await SyncData();
                }
            });
        }

        /// <summary>
        /// Location updates start only when permission is already granted; the sync itself does not
        /// depend on location.
        /// </summary>
        private async Task SyncData()
        {
            if (await PermissionUtils.IsLocationPermission())
            {
                await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
            }

            // The domain is reloaded before the domain log line and the sync, so both use the
            // current SessionStore.Net values.
            GateWayProcess.ReloadDomainFromGateWay();
            Waiting.BgColor = Colors.Primary;
            Logger.WriteFile("Package: " + AppInfo.PackageName + " : " + VersionTracking.CurrentVersion + "(" + VersionTracking.CurrentBuild + ")");
            Logger.WriteFile(string.Format("Domain = {0} : {1}", SessionStore.Net.IpAddress, SessionStore.Net.Port));
            UiUtils.SendVersionApp();
            await new SyncDataV7Process(this).Sync();
        }

        /// <summary>
        /// LoadSyncData runs before HideWaiting, and PageMap.NavigationNextPage is set before the
        /// partner's ShowNextPage. Any exception in these steps is reported through ShowSyncError
        /// with its message and NotCallWorkFlow.
        /// </summary>
        public async Task ShowSyncSuccess(IDictionary<int, RegionArea> regionAreas)
        {
            try
            {
                await LoadSyncData(regionAreas);
                await HideWaiting();

                PageMap.NavigationNextPage = InitNextPage();

                NetStore.Current.IsWriteLogApi = ConfigParam.GetDeveloperConfig().LogApi;

                _loadScreenByPartner.ShowNextPage(SessionStore.User);
            }
            catch (Exception e)
            {
                ShowSyncError(e.Message, SyncErrorType.NotCallWorkFlow);
            }
        }

        /// <summary>
        /// Registered users need location permission and GPS before main booking. Without
        /// permission the alert page is shown; with GPS off the GPS popup is shown. Unregistered
        /// users go to registration.
        /// </summary>
        public async void ShowNextPage()
        {
            Waiting.IsVisible = false;
            
            if (SessionStore.User.IsRegister())
            {
                if (!await PermissionUtils.IsLocationPermission())
                {
                    PageMap.ShowAlertLocationPermissionPage();
                    return;
                }

                if (await FuseLocationService.EnableGps())
                {
                    PageMap.ToMainBooking();
                }
                else
                {
                    if (_popupEnableGps == null)
                    {
                        // Accept re-checks GPS: when it is on, updates start and main booking
                        // opens; otherwise location settings open and the popup stays. Cancel
                        // restarts the app.
                        _popupEnableGps = PairDialog.Get()
                            .SetCloseWhenBackgroundIsClicked(false)
                            .SetMessage(Strings.GpsNotEnabled)
                            .SetCancelLabel(Strings.BtnRestart)
                            .SetCancelAction(a => UiUtils.RestartApp())
                            .SetAcceptLabel(Strings.BtnSetting)
                            .SetAcceptAction(async page =>
                            {
                                if (await FuseLocationService.EnableGps())
                                {
                                    await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
                                    PageMap.ToMainBooking();
                                }
                                else
                                {
                                    FuseLocationService.OpenLocationSettings();
                                }
                            });
                    }

                    // Returns early when the GPS popup is already up, so repeated calls show only
                    // one.
                    if (LfPopupPage.IsShowing(_popupEnableGps))
                    {
                        return;
                    }

                    await LfPopupPage.DismissAll();
                    await _popupEnableGps.Show();
                }
            }
            else
            {
                RegisterUtils.ShowRegister();
            }
        }

        /// <summary>
        /// The first matching theme flag wins, so order matters: G7 V3 is tested before V2 and V2
        /// before plain G7, and a theme with several G7 flags set gets the newest page. WeldeMex is
        /// further split by IsNewUi. With no flag set, the base NavigationNextPage is used.
        /// </summary>
        private NavigationNextPage InitNextPage()
        {
            if (AppThemeConfigUtils.IsSyveToNewDashboard)
            {
                return new PartnerComponents.SyveToV2.NavigationNextPageOfSyveToV2();
            }

            if (AppThemeConfigUtils.IsRaldeZa)
            {
                return new PartnerComponents.HnRaldeZa.NavigationNextPageOfRaldeZa();
            }

            if (AppThemeConfigUtils.IsCalroDexTaxi)
            {
                return new PartnerComponents.AlbeDex.NavigationNextPageByAlbeDex();
            }

            if (AppThemeConfigUtils.IsG7TaxiV3)
            {
                return new PartnerComponents.RalreRio.NavigationNextPageOfG7V3();
            }

            if (AppThemeConfigUtils.IsG7TaxiV2)
            {
                return new PartnerComponents.ZenmeRo7V2.NavigationNextPageOfG7V2();
            }

            if (AppThemeConfigUtils.IsG7Taxi)
            {
                return new PartnerComponents.CalviRio.NavigationNextPageOfG7();
            }

            if (AppThemeConfigUtils.IsCynoVan)
            {
                return new PartnerComponents.CynoVan.NavigationNextPageOfXt();
            }

            if (AppThemeConfigUtils.IsWeldeMex)
            {
                if (AppThemeConfigUtils.IsNewUi)
                {
                    return new PartnerComponents.Jalbetor2025.NavigationNextPageByJalbeTor2025();
                }

                return new PartnerComponents.WeldeMex.NavigationNextPageByWeldeMex();
            }
            
            if (AppThemeConfigUtils.IsGalteTix)
            {
                return new PartnerComponents.GalteTix.NavigationNextPageByGalteTix();
            }

            return new NavigationNextPage();
        }

        /// <summary>
        /// Hides the waiting view and deletes all stored VersionData. A custom description replaces
        /// the default message, and tapping the title opens the developer page. Accept restarts the
        /// app; cancel stops it.
        /// </summary>
        public async void ShowSyncError(string response, SyncErrorType syncErrorType, string description = null)
        {
            Waiting.IsVisible = false;
            VersionDataDao.DeleteAll();

            if (_popupPageError == null)
            {
                _popupPageError = PairDialog.Get()
                    .SetCloseWhenBackgroundIsClicked(false)
                    .SetTitle(Strings.Alert)
                    .SetTitleAction(popup => PageMap.ToDeveloper())
                    .SetMessage(description ?? Strings.SyncDataFail)
                    .SetAcceptLabel(Strings.BtnRestart)
                    .SetAcceptAction(a => UiUtils.RestartApp())
                    .SetCancelLabel(Strings.BtnFinish)
                    .SetCancelAction(a => NativeHelperService.StopApp());
            }

            // While the error popup is already showing, the method returns before SendError, so
            // repeated failures in that window are not reported.
            if (LfPopupPage.IsShowing(_popupPageError))
            {
                return;
            }

            await LfPopupPage.DismissAll();
            await _popupPageError.Show();
            SendError(response, syncErrorType, description);
        }

        /// <summary>
        /// Reads the last stored user again for the phone number. The empty OnError handler
        /// discards any failure of the report.
        /// </summary>
        private async void SendError(string response, SyncErrorType syncErrorType, string description = "")
        {
            var user = UserDao.GetLastOrDefault() ?? new User();
            var request = new SyncErrorRequest()
            {
                PhoneNumber = user.Phone,
                Response = response,
                SyncErrorType = syncErrorType,
                Description = description
            };

            await new SyncErrorController()
                .OnSubscribe(request)
                .OnError((i, errorResponse) => { })
                .OnComplete();
        }

        private async Task LoadSyncData(IDictionary<int, RegionArea> regionAreas)
        {
            #region release 55
            
            // One-time data step: when the stored lib version is below 4000465, each address
            // history type is converted and the table is rewritten. A null stored version skips
            // the conversion. Exceptions are swallowed so startup continues; if one is thrown
            // before the version is saved, the step runs again next launch.
            try
            {
                var lastVersionApp = SharedCache.LibVersionApp;
                if (lastVersionApp != null && lastVersionApp.LibVersion < 4000465)
                {
                    var histories = AddressHistoryDao.GetAll();
                    if (!histories.Empty())
                    {
                        foreach (var history in histories)
                        {
                            history.AddressType = AddressHistoryDao.ConvertTo(history.AddressType);
                        }

                        AddressHistoryDao.DeleteAndInsertAll(histories);
                    }
                }
                // Records the int value of the last BusinessVersion member as the current lib
                // version.
                SharedCache.LibVersionApp = new PreferenceVersionApp {LibVersion = (int)Shared.Core.Extender.EnumExtender.Last<BusinessVersion>()};
            }
            catch (Exception e)
            {
            }
            
            #endregion
            
            
            // Reloads config and resets styles, then caches companies and vehicle types in
            // SessionStore, since the loops below look them up there.
            ConfigParam.LoadDefaultConfig();
            AppThemeConfigUtils.ResetAppStyleConfig();
            SessionStore.Current.Companies = CompanyDao.All();
            SessionStore.Current.VehicleTypes = VehicleTypeDao.All();
            var landmarks = LandmarkDao.All();
            var routes = RouteDao.All()?.ToList();
            var routeVehicleTypes = RouteVehicleDao.All();

            //chuyển đổi vào landmark
            var regions = new Dictionary<int, RegionArea>();
            // Builds one RegionArea per landmark from the routes with its LandmarkId. Null
            // landmarks and landmarks without routes are left out of the result.
            foreach (var lm in landmarks)
            {
                if (lm == null)
                {
                    continue;
                }
                var region = new RegionArea(lm)
                {
                    Routes = routes.Where(route => route.LandmarkId == lm.LandmarkId).ToList()
                };
                if (region.Routes == null || region.Routes.Count == 0)
                {
                    continue;
                }

                //check nếu không có active nào
                if (region.Routes.Find(route => route.IsActive) == null)
                {
                    // The first route in stored order is activated before sorting, so it may not
                    // stay first. Example: RouteOrder values 2 and 1 with none active mark the
                    // order-2 route active, and the sort can then move it to second.
                    region.Routes[0].IsActive = true;
                }

                // Routes are sorted by RouteOrder through Utils.Increase. The region's company is
                // then taken from the first route after sorting, matched on CompanyKey.
                region.Routes.Sort((a, b) => Utils.Increase(a.RouteOrder, b.RouteOrder));
                region.Company = SessionStore.Current.Companies
                        .Find(company => company.CompanyKey == region.Routes[0].CompanyId);

                //duyệt từng routes cập nhật vehicleTypes
                foreach (var route in region.Routes)
                {
                    // For each route-vehicle link, the matching vehicle type is cloned and the
                    // link's active flag, order and company ids are set on the clone. Links whose
                    // VehicleId has no vehicle type are skipped.
                    var variable = routeVehicleTypes
                            .Where(type => route.RouteId == type.RouteId)
                            .ToList();
                    var dst = new List<VehicleType>();
                    foreach (var rv in variable)
                    {
                        var vehicleType = SessionStore.Current.VehicleTypes
                                .Find(v => v.VehicleId == rv.VehicleId);
                        if (vehicleType != null)
                        {
                            var al = (VehicleType)vehicleType.Clone();
                            al.IsActive = rv.IsVehicleActive;
                            al.DefaultActive = rv.IsVehicleActive;
                            al.Orders = rv.VehicleStt;
                            al.CompanyIds = rv.CompanyIds;
                            dst.Add(al);
                        }
                    }

                    dst.Sort((type, vehicleType) => Utils.Increase(type.Orders, vehicleType.Orders));
                    // When no vehicle type is active and none passes BookingUtils.IsAll, the first
                    // one after sorting is activated. An empty list stays empty.
                    if (dst.FindIndex(vehicleType => vehicleType.IsActive || BookingUtils.IsAll(vehicleType)) == -1 &&
                        dst.Count > 0)
                    {
                        dst[0].IsActive = true;
                    }

                    route.VehicleTypes = dst;
                }

                // Regions are keyed by LandmarkId and stored in SessionStore.Current.Regions.
                regions.Put(lm.LandmarkId, region);
            }

            SessionStore.Current.Regions = regions;
            // On later launches an unfinished booking is restored. Its route is then replaced by
            // the route object with the same RouteId from the regionAreas argument, taking the
            // first match across regions.
            if (!VersionTracking.IsFirstLaunchEver)
            {
                var bookedHistories = BookedHistoryDao.All();
                if (UpdateOldBooked(bookedHistories) &&
                    SessionStore.ActiveBooked.Route != null && SessionStore.ActiveBooked.Route.RouteId > 0)
                {
                    foreach (var region in regionAreas.Values)
                    {
                        if (!region.Routes.Empty())
                        {
                            var route = region.Routes.FirstOrDefault(r => r.RouteId == SessionStore.ActiveBooked.Route.RouteId);
                            if (route != null)
                            {
                                SessionStore.ActiveBooked.Route = route;
                                break;
                            }
                        }
                    }
                }
            }

            // The partner updates the source address only while the booking is still in its
            // initial step.
            if (SessionStore.ActiveBooked.State == BookedStep.Initbook)
            {
                await _loadScreenByPartner.UpdateSrcAddress();
            }

            // Runs last, after regions and the booked route are in place.
            SessionStore.ActiveBooked.UpdateActiveRegion();
        }

        /// <summary>
        /// Picks non-scheduled bookings that are Initbook or CarsInfo, plus CaughtCar when
        /// MODULE_BOOKING_CAR is on. Returns false for an empty input or no match.
        /// </summary>
        private bool UpdateOldBooked(List<BookedHistory> list)
        {
            if (list.Count <= 0)
            {
                return false;
            }

            List<BookedHistory> bookedHistories;
            if (ConfigParam.GetBoolean("MODULE_BOOKING_CAR", false))
            {
                bookedHistories = list.Where(history => (history.State == BookedStep.Initbook|| history.State == BookedStep.CarsInfo || history.State == BookedStep.CaughtCar) && !history.IsSchedule).ToList();
            }
            else
            {
                bookedHistories = list.Where(history => (history.State == BookedStep.Initbook || history.State == BookedStep.CarsInfo) && !history.IsSchedule).ToList();
            }
            if (bookedHistories.Count <= 0)
            {
                return false;
            }

            // Sorting by CaughtTime through DateTimeOffset.Compare puts the earliest first, so
            // that booking is restored. Example: times 10:00 and 09:30 restore the 09:30 one.
            bookedHistories.Sort((x, y) => DateTimeOffset.Compare(x.CaughtTime, y.CaughtTime));
            SessionStore.ActiveBooked.Set(bookedHistories[0]);
            // Utility services are reloaded by the restored booking's Id.
            SessionStore.ActiveBooked.UtilitiesServices =
                    UtilitiesServiceDao.GetByBookId(SessionStore.ActiveBooked.Id);
            Log("Old booked =>>>", SessionStore.ActiveBooked);

            return true;
        }

        public VersionData GetVersionData()
        {
            return _loadScreenByPartner.GetVersionData();
        }

        public Task ShowWaiting()
        {
            Waiting.IsVisible = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Also dismisses every popup, so dialogs left from the loading stage are closed before
        /// navigation.
        /// </summary>
        public async Task HideWaiting()
        {
            Waiting.IsVisible = false;
            await LfPopupPage.DismissAll();
        }

        private void Log(string tag, object o)
        {
            Logger.Debug(tag, o);
        }

        /// <summary>
        /// Asks for write-external-storage permission where needed and resumes startup on the
        /// owning view model.
        /// </summary>
        private sealed class LoadScreenStoragePermission
        {
            private LoadScreenViewModel ViewModel { get; }

            public LoadScreenStoragePermission(LoadScreenViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public void OnAppearView()
            {
                // Checks the storage permission only on Android, with logging enabled and a target
                // below Q, using request code 2. In any other case startup continues at once.
                if (Utils.Android && Logger.IsEnable && !AndroidVersion.TargetQ)
                {
                    NativeHelperService.Current.CheckPermissions(GetUsingPermissions(), HandlePermissionsState, 2);
                }
                else
                {
                    ViewModel.HandlePermissionsStateSuccess();
                }
            }

            private string[] GetUsingPermissions()
            {
                // On Android 11 an empty list is returned, so no storage permission is requested.
                if (AndroidVersion.R) //Android 11
                {
                    return Array.Empty<string>();
                }

                return new[] {"android.permission.WRITE_EXTERNAL_STORAGE"};
            }

            /// <summary>
            /// Closes all popups first so the settings dialog is the only one shown; accept opens
            /// the app settings with an empty argument.
            /// </summary>
            private async void ShowPermissionLocationFail(string msg)
            {
                await LfPopupPage.DismissAll();
                await UnitDialog.Get()
                    .SetMessage(msg)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(page => NativeHelperService.Current.OpenAppSetting(""))
                    .Show();
            }

            /// <summary>
            /// Success closes a popup and resumes startup. Failure waits 500 ms before showing the
            /// settings dialog. Any other state does nothing, leaving startup paused.
            /// </summary>
            private async void HandlePermissionsState(PermissionState state)
            {
                if (state == PermissionState.Success)
                {
                    await LfPopupPage.DismissAsync();
                    ViewModel.HandlePermissionsStateSuccess();
                }
                else if (state == PermissionState.Failure)
                {
                    await Task.Delay(500);
                    ShowPermissionLocationFail(Strings.PermissionSettingsAlert);
                }
            }
        }
    }
}
