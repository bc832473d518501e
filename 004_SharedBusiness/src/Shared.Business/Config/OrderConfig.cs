/*
 * Order form settings read from JSON under camelCase keys. The boolean flags other than
 * IsMultiOrder default to true, so a missing key leaves that field enabled. Weight defaults to 0
 * and IsMultiOrder defaults to false.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class OrderConfig
    {
        /// <summary>
        /// Weight has no initializer, so it is 0 unless the JSON provides a value.
        /// </summary>
        [JsonProperty("weight")]
        public double Weight { get; set; }

        [JsonProperty("isMultiOrder")] 
        public bool IsMultiOrder { get; set; }

        [JsonProperty("isSenderInputCod")]
        public bool IsSenderInputCod { get; set; } = true;

        [JsonProperty("isName")]
        public bool IsName { get; set; } = true;
        
        [JsonProperty("isPhone")]
        public bool IsPhone { get; set; } = true;
        
        [JsonProperty("isBuild")]
        public bool IsBuild { get; set; } = true;
        
        [JsonProperty("isGoodsPrice")]
        public bool IsGoodsPrice { get; set; } = true;
    }
}
