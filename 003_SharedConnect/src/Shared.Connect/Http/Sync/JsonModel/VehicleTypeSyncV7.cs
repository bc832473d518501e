/*
 * Gives the JSON form of a vehicle type in the sync payload, listed under VehicleTypes in
 * SyncDataV7Response.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class VehicleTypeSyncV7
    {
        /// <summary>
        /// Id fills VehicleTypeId and, further down, Desc fills Description. The other keys match
        /// their property names.
        /// </summary>
        [JsonProperty("Id")]
        public int VehicleTypeId { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Seat")]
        public int Seat { get; set; }

        [JsonProperty("IconCode")]
        public string IconCode { get; set; }

        /// <summary>
        /// Icon is a number, kept apart from the strings IconCode and IconCodeMap.
        /// </summary>
        [JsonProperty("Icon")]
        public int Icon { get; set; }

        [JsonProperty("Desc")]
        public string Description { get; set; }

        [JsonProperty("Type")]
        public int Type { get; set; }

        [JsonProperty("Order")]
        public int Order { get; set; }

        [JsonProperty("IsShowPrice")]
        public bool IsShowPrice { get; set; }

        [JsonProperty("IconCodeMap")]
        public string IconCodeMap { get; set; }

        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
}
