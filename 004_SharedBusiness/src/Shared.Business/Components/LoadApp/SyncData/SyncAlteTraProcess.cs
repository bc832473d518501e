/*
 * Fetches reference data from the AlteTra sync endpoint, then stores it through the V6 completion
 * path. Sync builds a request from the locally stored version of each data set plus app, OS and
 * company identifiers, and sends it with retries. On failure it reports the serialized response
 * through the view model. On success it converts the AlteTra response into a SyncDataV6Response
 * and passes it to SyncDataV6Process.SyncDataV6Complete. It also passes the same VersionData
 * object that supplied the request versions, so stored versions can be advanced from it.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http.AlteTra;
using Shared.Connect.Http.Sync;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Business.Components.LoadApp.SyncData
{
    /// <summary>
    /// Reuses the base class only for its view model and GetVersionData. Neither the V5 request nor
    /// the V5 completion logic is used here.
    /// </summary>
    public class SyncAlteTraProcess : SyncDataV5Process
    {
        public SyncAlteTraProcess(ISyncDataViewModel viewModel) : base(viewModel)
        {
        }
        
        /// <summary>
        /// Unlike the base Sync, this overload sets a retry count instead of a timeout. It also
        /// adds AppId and CompanyId to the request.
        /// </summary>
        public override async Task Sync()
        {
            VersionData versionData = GetVersionData();

            HostRealmEntity hostRealmEntity = new HostRealmEntity();

            // AppId prefers the cached SharedCache.AppId and falls back to the installed package
            // name when the cache value is null.
            SyncDataAlteTraRequest request = new SyncDataAlteTraRequest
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
                HighLightVersion = versionData.HighLight,
                AppId = SharedCache.AppId ?? AppInfo.PackageName,
                CompanyId = hostRealmEntity?.CompanyId ?? 0
            };

            // Every error, whatever its code, is shown as SyncErrorType.Locked with the raw
            // response serialized to JSON as the message.
            await new SyncDataAlteTraController().SetRetry(3)
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.Locked);
                })
                .OnComplete(response =>
                {
                    // A fresh SyncDataV6Process shares this process's view model, so its success
                    // and error UI reaches the same screen.
                    new SyncDataV6Process(ViewModel).SyncDataV6Complete(versionData, ConvertAlteTra2SyncDataV6Response(response));
                });
        }

        /// <summary>
        /// Copies the AlteTra response member by member into the V6 response type. The highlight
        /// list is the only member rebuilt element by element, into HighlightAddressSyncV2 objects;
        /// every other member is assigned as is.
        /// </summary>
        private SyncDataV6Response ConvertAlteTra2SyncDataV6Response(SyncDataAlteTraResponse response)
        {
            // A null response becomes a null V6 response, which is handed on unchanged to
            // SyncDataV6Complete.
            if (response == null) return null;
            SyncDataV6Response syncDataV6Response = new SyncDataV6Response
            {
                Companies = response.Companies,
                Configs = response.Configs,
                Landmarks = response.Landmarks,
                Prices = response.Prices,
                Routes = response.Routes,
                CompanyVersion = response.CompanyVersion,
                ConfigVersion = response.ConfigVersion,
                FeedbackTypes = response.FeedbackTypes,
                HighLights = response.HighLights.Select(item => new Connect.Http.Sync.Model.HighlightAddressSyncV2
                {
                    ImageLink = item.ImageLink,
                    Lng = item.Lng,
                    Description = item.Description,
                    Lat = item.Lat,
                    Address = item.Address,
                    Id = item.Id,
                    Name = item.Name,
                    SaleOff = item.SaleOff
                }).ToList(),
                LandmarkVersion = response.LandmarkVersion,
                PriceVersion = response.PriceVersion,
                RouteVehicles = response.RouteVehicles,
                RouteVersion = response.RouteVersion,
                VehicleTypes = response.VehicleTypes,
                CustSyncState = response.CustSyncState,
                FeedbackTypeVersion = response.FeedbackTypeVersion,
                HighLightVersion = response.HighLightVersion,
                RateNoteVersion = response.RateNoteVersion,
                RouteVehicleVersion = response.RouteVehicleVersion,
                VehicleTypeVersion = response.VehicleTypeVersion,
            };
            return syncDataV6Response;
        }
    }
}
