using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class PaymentManagementConfig
    {
        /// <summary>
        /// Hiển thị quản lý thanh toán
        /// </summary>
        [JsonProperty("isVisible")]
        public bool IsVisible { get; set; }
    }
}
