using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    public class AckInitBookMessage2102 : IMessageOfTrip
    {
        [PropertyIndex]
        public bool InitBookStatus { get; set; }

        /// <summary>
        /// Mã chuyến duy nhất trên hệ thống.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public string BookId { get; set; }

        [PropertyIndex(Index = 2)]
        public string Msg { get; set; }

        /// <summary>
        /// short, Thời gian nhận chuyến tối đa bằng giây, sau khoản thời gian timeout tính từ thời gian nhận được bản tin này mà TMS không nhận được tin nhắn CatchedCar1203 hoặc CancelCatchedCar 1253 thì TMS sẽ coi cuốc xe bằng lệnh có độ ưu tiên cao hơn, TMS sẽ gửi lệnh hủy chuyến mà không cần gửi lệnh ClientCancelMessage2114 và ClientCancelMessage 1251.
        /// </summary>
        [PropertyIndex(Index = 3)]
        public short TimeOutSeconds { get; set; }

        /// <summary>
        /// string, mã đánh dấu khách hàng giao dịch
        /// </summary>
        [PropertyIndex(Index = 4)]
        public string ShippingMark { get; set; }

        /// <summary>
        /// string, Mã đánh dấu hóa đơn cuối chuyến đã thanh toán
        /// </summary>
        [PropertyIndex(Index = 5)]
        public string BillCode { get; set; }
    }
}
