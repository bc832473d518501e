using Newtonsoft.Json;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2110 Kết thúc chuyến
    /// </summary>
    public class DoneInfoMessage2110 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        public DoneInfo DoneInfo { get; set; }
    }

    /// <summary>
    /// Thông tin cuối chuyến
    /// </summary>
    public class DoneInfo
    {
        /// <summary>
        /// int, Tổng tiền
        /// </summary>
        [PropertyIndex]
        [JsonProperty("Price")]
        public int Price { get; set; }

        /// <summary>
        /// float, Quãng đường đã đi (km)
        /// </summary>
        [PropertyIndex(Index = 1)]
        [JsonProperty("Distance")]
        public float Distance { get; set; }

        /// <summary>
        /// long, Thời gian kết thúc (ms)
        /// </summary>
        [PropertyIndex(Index = 2)]
        [JsonProperty("DoneTime")]
        public long DoneTime { get; set; }
    }
}
