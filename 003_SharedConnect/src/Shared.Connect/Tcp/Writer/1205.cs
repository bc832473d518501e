using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <inheritdoc />
    /// <summary>
    /// [Sent] 1205 Lấy kinh vĩ độ hiện tại gửi lên server
    /// </summary>
    public class PingMessage1205 : AbstractSentMessage
    {
        /// <summary>
        /// float, Vĩ độ Nếu = 0 là GPS off
        /// </summary>
        [PropertyIndex(Index = 1)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 2)]
        public float Lng { get; set; }

        public override BaMessageType GetMessageType()
        {
            return BaMessageType.Ping;
        }
    }
}
