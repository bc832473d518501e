/*
 * Synchronises local reference data with the server and rebuilds the in-memory region model from
 * it. Sync sends the stored version of each data set. The completion handler first checks the
 * customer sync state: Locked shows an update dialog and BeingUpdated shows a notice. It then
 * rejects an empty reply when required local data is missing. Otherwise it writes each non-empty
 * data set to its DAO and advances that set's version, then persists the versions. LoadSyncData
 * runs a one-time address history migration and then builds SessionStore.Current.Regions from
 * landmarks, routes and vehicle types. The view model is the state shared by every step; it
 * supplies the versions and receives all UI calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.LoadApp.SyncData
{
    public class SyncDataV5Process
    {
        /// <summary>
        /// Source of the stored versions and target of every waiting, error and success call made
        /// by this class and its subclasses.
        /// </summary>
        protected ISyncDataViewModel ViewModel;
        
        public SyncDataV5Process(ISyncDataViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        protected VersionData GetVersionData()
        {
            return ViewModel.GetVersionData();
        }

        /// <summary>
        /// async void, so callers continue without waiting. The waiting indicator is hidden before
        /// the notice is shown.
        /// </summary>
        protected async void ShowSyncUpdatingNotify()
        {
            await ViewModel.HideWaiting();
            UiUtils.ShowSyncUpdatingNotify();
        }

        /// <summary>
        /// Accepting opens the app store; cancelling stops the app, so the user cannot continue
        /// without updating.
        /// </summary>
        protected async void ShowSyncUpdate()
        {
            await ViewModel.HideWaiting();
            await PairDialog.Get()
                .SetMessage(Strings.UpdateSoftware)
                .SetAcceptLabel(Strings.BtnUpdate)
                .SetAcceptAction(a => NativeHelperService.OpenAppStore())
                .SetCancelLabel(Strings.BtnFinish).SetCancelAction(a => NativeHelperService.StopApp())
                .Show();
        }

        public virtual async Task Sync()
        {
            VersionData versionData = GetVersionData();
            SyncDataV5Request request = new SyncDataV5Request
            {
                AppVersion = Utils.VersionCode,
                CompanyVersion = versionData.Company,
                ConfigVersion = versionData.Setting,
                LandmarkVersion = versionData.Landmark,
                OsType = (int)OsTypeUtils.DeviceOsType,
                PriceVersion = versionData.Price,
                RouteVersion = versionData.Route,
                FeedbackTypeVersion = versionData.FeedbackType,
                RouteVehicleVersion = versionData.RouteVehicle,
                VehicleTypeVersion = versionData.VehicleType,
                HighLightVersion = versionData.HighLight
            };
            // Every failure is shown as SyncErrorType.Locked, regardless of the error code.
            await new SyncDataV5Controller().SetTimeout(15000)
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.Locked);
                })
                .OnComplete(response => { SyncDataV5Complete(versionData, response); });
        }

        /// <summary>
        /// async void, so the awaited success call at the end is not observed by Sync. The state
        /// checks must come first, because Locked and BeingUpdated return before any data is
        /// written.
        /// </summary>
        private async void SyncDataV5Complete(VersionData mVersionData, SyncDataV5Response response)
        {
            if (response.CustSyncState == CustSyncState.Locked)
            {
                ShowSyncUpdate();
                return;
            }

            if (response.CustSyncState == CustSyncState.BeingUpdated)
            {
                ShowSyncUpdatingNotify();
                return;
            }

            // An empty reply is accepted only if all six required sets already have a positive
            // version. For example, Company 3 with Route 0 produces a NoData error, while Setting,
            // FeedbackType and HighLight are not checked.
            if (response.IsEmpty())
            {
                if (mVersionData.Company <= 0 || mVersionData.VehicleType <= 0 || mVersionData.Price <= 0 ||
                    mVersionData.Landmark <= 0 || mVersionData.Route <= 0 || mVersionData.RouteVehicle <= 0)
                {
                    ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.NoData);
                    return;
                }
            }

            // Each set below is synced and its version advanced only when the reply contains rows.
            // An empty set leaves both the stored rows and the stored version unchanged.
            if (!response.IsEmptyCompanies())
            {
                CompanyDao.Sync(response.Companies);
                mVersionData.Company = response.CompanyVersion;
            }

            if (!response.IsEmptyVehicleTypes())
            {
                VehicleTypeDao.Sync(response.VehicleTypes);
                mVersionData.VehicleType = response.VehicleTypeVersion;
            }

            if (!response.IsEmptyPrices())
            {
                PriceDao.Sync(response.Prices);
                mVersionData.Price = response.PriceVersion;
            }

            if (!response.IsEmptyLandmarks())
            {
                LandmarkDao.Sync(response.Landmarks);
                mVersionData.Landmark = response.LandmarkVersion;
            }

            if (!response.IsEmptyRoutes())
            {
                RouteDao.Sync(response.Routes);
                mVersionData.Route = response.RouteVersion;
            }

            if (!response.IsEmptyRouteVehicles())
            {
                RouteVehicleDao.Sync(response.RouteVehicles);
                mVersionData.RouteVehicle = response.RouteVehicleVersion;
            }

            if (!response.IsEmptyConfigs())
            {
                SettingDao.Sync(response.Configs);
                mVersionData.Setting = response.ConfigVersion;
            }

            // Highlights behave differently from the other sets. With local version 5, an empty
            // reply at version 6 deletes all highlights, while an empty reply at version 5 keeps
            // them.
            if (!response.HighLights.Empty()) // DATA HIGHLIGHT => SYNC
            {
                HighLightAddressDao.Sync(response.HighLights);
            }
            else if (response.HighLightVersion > mVersionData.HighLight) // DATA HIGHLIGHT EMPTY => INVALID HIGHLIGHT
            {
                HighLightAddressDao.DeleteAll();
            }

            // The highlight and rate-note versions are always overwritten from the reply, even
            // when no highlight data arrived.
            mVersionData.HighLight = response.HighLightVersion;
            mVersionData.RateNote = response.RateNoteVersion;

            // Versions are persisted before the in-memory model is rebuilt and success is
            // reported.
            VersionDataDao.SyncUpdate(mVersionData);
            Logger.Debug("SyncDataV5Complete VersionData", mVersionData);
            LoadSyncData();
            await ViewModel.ShowSyncSuccess(SessionStore.Current.Regions);
        }

        /// <summary>
        /// Protected so that subclasses can rebuild the session model after their own completion
        /// handling.
        /// </summary>
        protected void LoadSyncData()
        {
            try
            {
                var libVersionApp = SharedCache.LibVersionApp;
                // The property pattern fails on a null LibVersionApp, so the migration runs only
                // when a stored LibVersion below 4000465 exists.
                if (libVersionApp is {LibVersion: < 4000465})
                {
                    var addressHistories = AddressHistoryDao.GetAll();
                    if (!addressHistories.Empty())
                    {
                        foreach (var addressHistory in addressHistories)
                        {
                            addressHistory.AddressType = AddressHistoryDao.ConvertTo(addressHistory.AddressType);
                        }

                        AddressHistoryDao.DeleteAndInsertAll(addressHistories);
                    }
                }

                // The marker is written inside the try after the migration. If the migration
                // throws, the old marker remains and the migration is attempted again on the next
                // load.
                SharedCache.LibVersionApp = new PreferenceVersionApp()
                {
                    LibVersion = (int) BusinessVersion.V4000465
                };
            }
            catch (Exception)
            {
                //ignored
            }

            ConfigParam.LoadDefaultConfig();
            AppThemeConfigUtils.ResetAppStyleConfig();

            // Companies and vehicle types are loaded into the session first because the region
            // loop looks entries up in these lists.
            SessionStore.Current.Companies = CompanyDao.All();
            SessionStore.Current.VehicleTypes = VehicleTypeDao.All();

            List<Landmark> landmarks = LandmarkDao.All();
            List<Route> routes = RouteDao.All()?.ToList();
            List<RouteVehicleType> routeVehicleTypes = RouteVehicleDao.All();

            Dictionary<int, RegionArea> regions = new Dictionary<int, RegionArea>();
            foreach (Landmark lm in landmarks)
            {
                if (lm == null) continue;
                // A landmark becomes a region only if it is non-null and at least one route has
                // its LandmarkId.
                RegionArea region = new RegionArea(lm) {Routes = routes.Where(route => route.LandmarkId == lm.LandmarkId).ToList()};
                if (region.Routes.Empty()) continue;
                // This runs before the sort, so the route activated is the first in DAO order, not
                // necessarily the one placed first by RouteOrder.
                if (region.Routes.Find(route => route.IsActive) == null)
                    region.Routes[0].IsActive = true;

                region.Routes.Sort((a, b) => Utils.Increase(a.RouteOrder, b.RouteOrder));
                // The region's company is matched on the first route's CompanyId after sorting. It
                // stays null if no company has that key.
                region.Company =
                    SessionStore.Current.Companies.Find(company => company.CompanyKey == region.Routes[0].CompanyId);

                foreach (Route route in region.Routes)
                {
                    // Builds this route's vehicle list from its RouteVehicleType rows, skipping
                    // rows whose VehicleId has no loaded vehicle type.
                    var types = routeVehicleTypes.Where(type => route.RouteId == type.RouteId).ToList();
                    var vehicleTypes = new List<VehicleType>();

                    foreach (RouteVehicleType rv in types)
                    {
                        VehicleType vehicleType =
                            SessionStore.Current.VehicleTypes.Find(v => v.VehicleId == rv.VehicleId);
                        if (vehicleType == null) continue;
                        // The per-route IsActive, DefaultActive and Orders values are set on the
                        // object returned by Clone, not directly on the shared session list entry.
                        var newVehicleType = (VehicleType) vehicleType.Clone();
                        newVehicleType.IsActive = rv.IsVehicleActive;
                        newVehicleType.DefaultActive = rv.IsVehicleActive;
                        newVehicleType.Orders = rv.VehicleStt;
                        vehicleTypes.Add(newVehicleType);
                    }

                    vehicleTypes.Sort((type, vehicleType) => Utils.Increase(type.Orders, vehicleType.Orders));
                    // If, after sorting, no vehicle type is active or IsAll, the first one is
                    // activated. An empty list stays empty.
                    if (vehicleTypes.FindIndex(vehicleType =>
                        vehicleType.IsActive || vehicleType.IsAll()) == -1 &&
                        vehicleTypes.Count > 0)
                        vehicleTypes[0].IsActive = true;
                    route.VehicleTypes = vehicleTypes;
                }

                regions.Put(lm.LandmarkId, region);
            }

            // The region map is replaced as a whole; SyncDataV5Complete then passes it to
            // ShowSyncSuccess.
            SessionStore.Current.Regions = regions;
        }
    }
}
