using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class SurchargeConfig
    {
        /// <summary>
        /// Kiểu hiển thị cước mặc định
        /// </summary>
        [JsonProperty("DisplayType")]
        public SurchargeConfigEnum DisplayType { get; set; }
    }
}
