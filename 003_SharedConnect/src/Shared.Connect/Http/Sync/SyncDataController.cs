/*
 * SyncDataV7Response is the JSON sync reply that Newtonsoft.Json reads and writes. It carries a
 * CustSyncState, plus a version number next to the list for each data set. FeedbackMenuVersion is
 * the only version with no list beside it. IsEmpty reports whether the core lists hold nothing.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Core.Extender;
using System.Collections.Generic;

namespace Shared.Connect.Http.Sync
{
    public class SyncDataV7Response
    {
        [JsonProperty("CustSyncState")]
        public CustSyncState CustSyncState { get; set; }

        [JsonProperty("CompanyVersion")]
        public int CompanyVersion { get; set; }

        [JsonProperty("Companies")]
        public List<CompanySyncV7> Companies { get; set; }

        [JsonProperty("VehicleTypeVersion")]
        public int VehicleTypeVersion { get; set; }

        [JsonProperty("VehicleTypes")]
        public List<VehicleTypeSyncV7> VehicleTypes { get; set; }

        [JsonProperty("LandmarkVersion")]
        public int LandmarkVersion { get; set; }

        [JsonProperty("Landmarks")]
        public List<LandmarkSyncV7> Landmarks { get; set; }

        /// <summary>
        /// The route JSON names follow their own pattern: LandmarkRouteVersion pairs with Routes,
        /// and LandmarkRouteVehicleTypeVersion pairs with RouteVehicles.
        /// </summary>
        [JsonProperty("LandmarkRouteVersion")]
        public int LandmarkRouteVersion { get; set; }

        [JsonProperty("Routes")]
        public List<RouteSyncV7> Routes { get; set; }

        [JsonProperty("LandmarkRouteVehicleTypeVersion")]
        public int LandmarkRouteVehicleTypeVersion { get; set; }

        [JsonProperty("RouteVehicles")]
        public List<RouteVehicleSyncV7> RouteVehicles { get; set; }

        [JsonProperty("ConfigCustVersion")]
        public int ConfigCustVersion { get; set; }

        [JsonProperty("Configs")]
        public List<SettingSyncV7> Configs { get; set; }

        [JsonProperty("FeedbackMenuVersion")]
        public int FeedbackMenuVersion { get; set; }

        [JsonProperty("HighlightAddressVersion")]
        public int HighlightAddressVersion { get; set; }

        [JsonProperty("HighLights")]
        public List<HighlightAddressSyncV7> HighLights { get; set; }

        /// <summary>
        /// Returns true only when Empty holds for all five lists: Companies, VehicleTypes,
        /// Landmarks, Routes and RouteVehicles. It stops at the first list that fails. Configs,
        /// HighLights and the version numbers are not checked, so a reply carrying only settings or
        /// highlights counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return Companies.Empty() && VehicleTypes.Empty() && Landmarks.Empty() && Routes.Empty() &&
                   RouteVehicles.Empty();
        }
    }
}
