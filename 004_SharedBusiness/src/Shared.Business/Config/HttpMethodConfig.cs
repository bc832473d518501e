using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class HttpMethodConfig
    {
        /// <summary>
        /// Phương thức lấy thông tin lịch sử đặt xe
        /// </summary>
        [JsonProperty("OnlineHistory")]
        public string OnlineHistory { get; set; } = "OnlineHistoryV3";

        [JsonProperty("CustLogin")]
        public string CustLogin { get; set; }

        [JsonProperty("Register")]
        public string Register { get; set; } = "RegisterV5";
    }
}
