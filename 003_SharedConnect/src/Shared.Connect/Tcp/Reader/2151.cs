using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2151 Tổng đài hủy chuyến
    /// </summary>
    public class OperatorCancelMessage2151 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }

        /// <summary>
        /// byte, Lý do hủy (SubStep): 1 không có xe, 2 tài xế lỡ cuốc, 3 tài xế không phản hồi, 4 tổng đài điều xe khác
        /// </summary>
        [PropertyIndex(Index = 1)]
        public byte CancelType { get; set; }

        /// <summary>
        /// bool, Có thể đặt lại
        /// </summary>
        [PropertyIndex(Index = 2)]
        public bool Retryable { get; set; }

        [PropertyIndex(Index = 3)]
        public string Message { get; set; }
    }
}
