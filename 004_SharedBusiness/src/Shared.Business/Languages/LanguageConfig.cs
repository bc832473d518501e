/*
 * Carries four booleans, one per language code, read from and written to JSON by Json.NET under
 * keys such as isEn and isZh.
 */
using Newtonsoft.Json;

namespace Shared.Business.Languages
{
    public class LanguageConfig
    {
        [JsonProperty("isEn")]
        public bool IsEn { get; set; }

        [JsonProperty("isZh")]
        public bool IsZh { get; set; }

        [JsonProperty("isKo")]
        public bool IsKo { get; set; }

        [JsonProperty("isJa")]
        public bool IsJa { get; set; }
    }
}
