using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class HistoryConfig
    {
        /// <summary>
        /// Hiển thị mã hợp đồng trong lịch sử đặt xe
        /// </summary>
        [JsonProperty("isContract")]
        public bool IsContract { get; set; } = true;
        
        /// <summary>
        /// Hiển thị giá tiền trong lịch sử đặt xe
        /// </summary>
        [JsonProperty("isPriceEqZero")]
        public bool IsPrice { get; set; } = true;
    }
}
