using Newtonsoft.Json;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2116 Tổng đài đang điều xe cho chuyến
    /// </summary>
    public class OperatorDispatchingMessage2116 : IMessageOfTrip
    {
        [PropertyIndex]
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        [JsonProperty("Msg")]
        public string Msg { get; set; }
    }
}
