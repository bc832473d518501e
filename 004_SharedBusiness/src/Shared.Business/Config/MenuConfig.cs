using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class MenuConfig
    {
        [JsonProperty("isFixedRoute")]
        public bool IsFixedRoute { get; set; }

        [JsonProperty("isFixedTruck")]
        public bool IsFixedTruck { get; set; }

        [JsonProperty("isFixedContract")]
        public bool IsFixedContract { get; set; }

        /// <summary>
        /// Hiển thị menu cẩm nang cho khách hàng trên thực đơn chính
        /// Cẩm nẫng khách hàng
        /// </summary>
        [JsonProperty("isArticle")]
        public bool IsArticle { get; set; } = true;

        [JsonProperty("isPromotion")]
        public bool IsPromotion { get; set; } = true;

        [JsonProperty("isSwitchBoard")]
        public bool IsSwitchBoard { get; set; } = true;

        [JsonProperty("IsSupportInMenu")]
        public bool IsSupportInMenu { get; set; } = true;
    }
}
