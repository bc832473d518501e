/*
 * Updates the locally stored reference tables through a version-6 sync call, and falls back to the
 * version-5 process when that call fails. Sync sends the stored per-table versions, then hands the
 * reply and that same version record to SyncDataV6Complete. The completion step writes each
 * non-empty table through its DAO, advances the matching versions, saves the record, reloads the
 * synced data and reports success.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Business.Components.LoadApp.SyncData
{
    public class SyncDataV6Process : SyncDataV5Process
    {
        public SyncDataV6Process(ISyncDataViewModel viewModel) : base(viewModel)
        {
        }

        public override async Task Sync()
        {
            // This VersionData instance is later changed and saved by SyncDataV6Complete, so the
            // reply is applied against the versions that were sent.
            var versionData = GetVersionData();
            var request = new SyncDataV6Request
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

            await new SyncDataV6Controller()
                .SetTimeout(15000)
                .OnSubscribe(request)
                .OnError(async (code, response) =>
                {
                    // On failure the whole sync is rerun with the version-5 protocol on the same
                    // view model; the error code and response are ignored.
                    await new SyncDataV5Process(ViewModel).Sync();
                })
                .OnComplete(response =>
                {
                    SyncDataV6Complete(versionData, response);
                });
        }

        public async void SyncDataV6Complete(VersionData mVersionData, SyncDataV6Response response)
        {
            // Runs before the state checks, so a raised API version is kept even when the reply
            // only reports an update state.
            UpdateApiVersion(response);
            // Both update states return before any table or version is written, leaving the stored
            // record unchanged.
            if (response.CustSyncState == CustSyncState.Updating)
            {
                ShowSyncUpdate();
                return;
            }

            if (response.CustSyncState == CustSyncState.UpdateNotify)
            {
                ShowSyncUpdatingNotify();
                return;
            }

            if (response.IsEmpty())
            {
                // An empty reply is accepted only if all six tables were synced before, meaning
                // each version is above zero. For example, with a stored Route version of 0, an
                // empty reply shows a SyncAllData error carrying the serialized reply. Setting and
                // HighLight are not checked.
                if (mVersionData.Company <= 0
                    || mVersionData.VehicleType <= 0
                    || mVersionData.Price <= 0
                    || mVersionData.Landmark <= 0
                    || mVersionData.Route <= 0
                    || mVersionData.RouteVehicle <= 0)
                {
                    ViewModel.ShowSyncError(Newtonsoft.Json.JsonConvert.SerializeObject(response),
                        SyncErrorType.SyncAllData);
                    return;
                }
            }

            // A table's rows are written and its version advanced only when the reply has rows for
            // it, so an empty list leaves the old version to be requested again.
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

            // With no highlight rows but a newer server version, all stored highlights are
            // deleted. Example: stored 4 and an empty reply at version 5 clears the table, while
            // an empty reply at version 4 keeps it. HighLight and RateNote below are set either
            // way.
            if (!response.HighLights.Empty())
            {
                HighLightAddressDao.Sync(response.HighLights);
            }
            else if (response.HighLightVersion > mVersionData.HighLight)
            {
                HighLightAddressDao.DeleteAll();
            }

            mVersionData.HighLight = response.HighLightVersion;

            mVersionData.RateNote = response.RateNoteVersion;

            // The record is saved only after every table write and before LoadSyncData reloads the
            // stored data.
            VersionDataDao.SyncUpdate(mVersionData);

            Logger.Debug("SyncDataV6Complete VersionData", mVersionData);

            LoadSyncData();

            await ViewModel.ShowSyncSuccess(SessionStore.Current.Regions);
        }

        protected virtual void UpdateApiVersion(SyncDataV6Response response)
        {
            // Only raises the shared default API version: with a current value of 3, a reply of 5
            // sets 5, while 2 or 0 leaves 3.
            if (response != null && response.VersionApi > 0 && response.VersionApi > NetStore.Current.ApiDefaultVersion)
            {
                NetStore.Current.ApiDefaultVersion = response.VersionApi;
            }
        }
    }
}
