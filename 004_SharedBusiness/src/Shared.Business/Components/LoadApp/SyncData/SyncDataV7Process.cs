/*
 * Version-7 counterpart of the reference data sync. It sends the stored per-table versions under
 * version-7 field names and falls back to the version-6 process on failure, which can itself fall
 * back to version 5. The reply is then applied to the local tables and the stored version record.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Core.Extender;

namespace Shared.Business.Components.LoadApp.SyncData
{
    public class SyncDataV7Process : SyncDataV5Process
    {
        public SyncDataV7Process(LoadScreenViewModel viewModel) : base(viewModel)
        {
        }

        public override async Task Sync()
        {
            VersionData versionData = GetVersionData();
            // Unlike version 6, no app version, OS type or price version is sent. The stored
            // Route, RouteVehicle and Setting versions travel as LandmarkRouteVersion,
            // LandmarkRouteVehicleTypeVersion and ConfigCustVersion.
            SyncDataV7Request request = new SyncDataV7Request()
            {
                CompanyVersion = versionData.Company,
                ConfigCustVersion = versionData.Setting,
                LandmarkVersion = versionData.Landmark,
                LandmarkRouteVersion = versionData.Route,
                LandmarkRouteVehicleTypeVersion = versionData.RouteVehicle,
                VehicleTypeVersion = versionData.VehicleType,
                HighlightAddressVersion = versionData.HighLight
            };
            await new SyncDataV7Controller()
                .SetTimeout(15000)
                .OnSubscribe(request)
                .OnError(async (code, response) =>
                {
                    // On failure a full version-6 sync runs with the same view model; the error
                    // code and response are ignored.
                    await new SyncDataV6Process(ViewModel).Sync();
                })
                .OnComplete(response =>
                {
                    SyncDataV7Complete(versionData, response);
                });
        }

        /// <summary>
        /// Unlike the version-6 completion, this one does not call UpdateApiVersion and handles no
        /// price table.
        /// </summary>
        private async void SyncDataV7Complete(VersionData mVersionData, SyncDataV7Response response)
        {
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
                // An empty reply is an error if any of these five tables was never synced, meaning
                // its version is zero or below; price is not part of this check.
                if (mVersionData.Company <= 0 || mVersionData.VehicleType <= 0 || mVersionData.Landmark <= 0
                    || mVersionData.Route <= 0 || mVersionData.RouteVehicle <= 0)
                {
                    ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.SyncAllData);
                    return;
                }
            }

            // Each version advances only when its table's list has rows, and the reply's version
            // names are mapped back to the stored field names below.
            if (!response.Companies.Empty())
            {
                CompanyDao.Sync(response.Companies);
                mVersionData.Company = response.CompanyVersion;
            }

            if (!response.VehicleTypes.Empty())
            {
                VehicleTypeDao.Sync(response.VehicleTypes);
                mVersionData.VehicleType = response.VehicleTypeVersion;
            }

            if (!response.Landmarks.Empty())
            {
                LandmarkDao.Sync(response.Landmarks);
                mVersionData.Landmark = response.LandmarkVersion;
            }

            if (!response.Routes.Empty())
            {
                RouteDao.Sync(response.Routes);
                mVersionData.Route = response.LandmarkRouteVersion;
            }

            if (!response.RouteVehicles.Empty())
            {
                RouteVehicleDao.Sync(response.RouteVehicles);
                mVersionData.RouteVehicle = response.LandmarkRouteVehicleTypeVersion;
            }

            if (!response.Configs.Empty())
            {
                SettingDao.Sync(response.Configs);
                mVersionData.Setting = response.ConfigCustVersion;
            }

            // With no highlight rows but a newer HighlightAddressVersion, all stored highlight
            // addresses are deleted; the version itself is stored either way.
            if (!response.HighLights.Empty())
            {
                HighLightAddressDao.Sync(response.HighLights);
            }
            else if (response.HighlightAddressVersion > mVersionData.HighLight)
            {
                HighLightAddressDao.DeleteAll();
            }

            mVersionData.HighLight = response.HighlightAddressVersion;

            // In this protocol the stored RateNote version is taken from FeedbackMenuVersion.
            mVersionData.RateNote = response.FeedbackMenuVersion;

            // The record is saved only after every table write. The synced data is then reloaded
            // and the session regions are passed to the success view.
            VersionDataDao.SyncUpdate(mVersionData);

            LoadSyncData();

            await ViewModel.ShowSyncSuccess(SessionStore.Current.Regions);
        }
    }
}
