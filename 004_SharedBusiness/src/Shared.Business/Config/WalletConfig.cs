using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class WalletConfig
    {
        /// <summary>
        /// Sử dụng đường dẫn từ thương mại thay vì đường dẫn cứng
        /// </summary>
        [JsonProperty("linkRecharge")]
        public string LinkRecharge { get; set; }

        [JsonProperty("min")]
        public int MinRecharge { get; set; } = 50000;

        /// <summary>
        /// Sử dụng giao diện nộp tiền trực tuyến chung
        /// </summary>
        [JsonProperty("isUsingCommonWebpage")]
        public bool IsUsingCommonWebpage { get; set; }

        /// <summary>
        /// Sử dụng giao diện nộp tiền trực tuyến cho giao diện QRPayButton
        /// </summary>
        [JsonProperty("isUsingQRPayButton")]
        public bool IsUsingQrPayButton { get; set; }
    }
}
