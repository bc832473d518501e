/*
 * Holds settings for the auto-complete search, read from JSON; the initializers below supply the
 * values used when a key is absent.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AutoSearchType
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// This property and the next two key properties are marked Obsolete and point readers to
        /// the MAP_KEY setting instead.
        /// </summary>
        [JsonProperty("keys")]
        [System.Obsolete("Không sử dụng từ phiên bản 5.12.12, sử dung cấu hình key MAP_KEY")]
        public string Keys { get; set; }

        [JsonProperty("keygg")]
        [System.Obsolete("Không sử dụng từ phiên bản 5.12.12, sử dung cấu hình key MAP_KEY")]
        public string KeyGoogle { get; set; }

        [JsonProperty("keyVietMap")]
        [System.Obsolete("Không sử dụng từ phiên bản 5.12.12, sử dung cấu hình key MAP_KEY")]
        public string KeyVietMap { get; set; }

        /// <summary>
        /// The defaults are Size 5, Distance 5000 and ToDistance 50000; nothing here checks the
        /// range, so zero or negative JSON values pass through unchanged.
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; } = 5;

        [JsonProperty("distance")]
        public int Distance { get; set; } = 5000;

        [JsonProperty("type")]
        public SearchAutoCompleteType Type { get; set; } = SearchAutoCompleteType.ValneFen;

        [JsonProperty("isHighLight")]
        public bool IsHighLight { get; set; }

        [JsonProperty("toDistance")]
        public int ToDistance { get; set; } = 50000;

        [JsonProperty("isSync")]
        public bool IsSync { get; set; }

        [JsonProperty("isFoundAdds")]
        public bool IsFoundAdds { get; set; }

        [JsonProperty("isToolbarPin")]
        public bool IsToolbarPin { get; set; } = true;

        /// <summary>
        /// Kept as a string, so a version such as "1.1" is not parsed or checked here.
        /// </summary>
        [JsonProperty("apiVietMapVersion")]
        public string ApiVietMapVersion { get; set; } = "1.1";

        [JsonProperty("timerRequest")]
        public int TimerRequest { get; set; } = 1000;

        [JsonProperty("isCurrentLocation")]
        public bool IsCurrentLocation { get; set; }
    }
}
