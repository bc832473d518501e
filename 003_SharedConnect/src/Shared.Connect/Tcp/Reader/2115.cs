using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2115 Vị trí hiện tại của xe đã nhận chuyến
    /// </summary>
    public class ServerViewCarMessage2115
    {
        [PropertyIndex]
        public float Lat { get; set; }

        [PropertyIndex(Index = 1)]
        public float Lng { get; set; }

        /// <summary>
        /// byte, Trạng thái xe
        /// </summary>
        [PropertyIndex(Index = 2)]
        public byte Status { get; set; }
    }
}
