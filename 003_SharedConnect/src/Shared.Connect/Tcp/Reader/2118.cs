using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2118 Thông tin đơn hàng: người gửi đã thanh toán
    /// </summary>
    public class OrderTripMessage2118 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }

        /// <summary>
        /// int, Số tiền người gửi đã trả
        /// </summary>
        [PropertyIndex(Index = 1)]
        public int SenderPayment { get; set; }
    }
}
