/*
 * Describes highlighted addresses in the JSON sync payload, each with an optional nested group.
 * SyncDataV7Response carries them under the key HighLights.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class HighlightAddressSyncV7
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        /// <summary>
        /// The JSON key Desc maps to Description, and further down Link maps to ImageLink.
        /// </summary>
        [JsonProperty("Desc")]
        public string Description { get; set; }

        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }

        [JsonProperty("SaleOff")]
        public int SaleOff { get; set; }

        [JsonProperty("Link")]
        public string ImageLink { get; set; }

        [JsonProperty("Sort")]
        public int Sort { get; set; }

        /// <summary>
        /// Group is a nested object. When its key is absent, Newtonsoft leaves this property null,
        /// and it is also null when the JSON value is null.
        /// </summary>
        [JsonProperty("Group")]
        public HighlightGroupV7 Group { get; set; }
    }

    public class HighlightGroupV7
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Sort")]
        public int Sort { get; set; }
    }
}
