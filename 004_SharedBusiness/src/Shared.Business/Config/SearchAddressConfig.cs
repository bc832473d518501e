using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class SearchAddressConfig
    {
        /// <summary>
        /// Bản đồ chính
        /// </summary>
        [JsonProperty("mapTemp")]
        public MapTemp MapTemp { get; set; } = MapTemp.Multi;
    }
}
