/*
 * Promotion entry read from JSON: its code, a PromoteType category and a banner string, under
 * matching property names.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Model
{
    public class PromotionCodeModel
    {
        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("PromoteType")]
        public PromoteType PromoteType { get; set; }

        [JsonProperty("Banner")]
        public string Banner { get; set; }

    }
}
