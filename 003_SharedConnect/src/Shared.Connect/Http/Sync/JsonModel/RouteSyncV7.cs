/*
 * Gives the JSON form of a route in the sync payload, listed under Routes in SyncDataV7Response.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class RouteSyncV7
    {
        /// <summary>
        /// The short keys Id and Code fill RouteId and RouteCode. Type below is the RouteType enum,
        /// while the byte model RouteSync keeps its route type as a byte.
        /// </summary>
        [JsonProperty("Id")]
        public int RouteId { get; set; }

        [JsonProperty("Code")]
        public string RouteCode { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("LandmarkId")]
        public int LandmarkId { get; set; }

        [JsonProperty("Stt")]
        public int Stt { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("Type")]
        public RouteType Type { get; set; }

        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
}
