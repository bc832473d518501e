/*
 * Gives the shape of one company record in the JSON sync payload. Newtonsoft.Json reads and writes
 * it through the JsonProperty names, and SyncDataV7Response carries a list of these under
 * Companies.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class CompanySyncV7
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("BrandName")]
        public string BrandName { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Logo")]
        public string Logo { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        /// <summary>
        /// Two wire names are short: PId fills ParentId and CId fills CompanyKey. Renaming these
        /// properties therefore leaves the JSON unchanged.
        /// </summary>
        [JsonProperty("PId")]
        public int ParentId { get; set; }

        [JsonProperty("CId")]
        public int CompanyKey { get; set; }

        [JsonProperty("Lat")]
        public float Lat { get; set; }

        [JsonProperty("Lng")]
        public float Lng { get; set; }

        [JsonProperty("XnCode")]
        public int XnCode { get; set; }

        [JsonProperty("ContactNote")]
        public string ContactNote { get; set; }

        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
}
