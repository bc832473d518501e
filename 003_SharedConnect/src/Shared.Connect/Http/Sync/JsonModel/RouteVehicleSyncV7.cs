/*
 * Gives the JSON form of a route-to-vehicle link in the sync payload, listed under RouteVehicles
 * in SyncDataV7Response.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class RouteVehicleSyncV7
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("RouteId")]
        public int RouteId { get; set; }

        [JsonProperty("VehicleId")]
        public int VehicleId { get; set; }

        [JsonProperty("Stt")]
        public int Stt { get; set; }

        [JsonProperty("IsDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// CompanyIds is one string rather than a list, and nothing in this class splits it.
        /// </summary>
        [JsonProperty("CompanyIds")]
        public string CompanyIds { get; set; }
    }
}
