using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    public class AckCommandInfoMessage2155 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }

        /// <summary>
        /// int 7 bit, =0 Giao lệnh phiên bản 1 (mặc định), =1 Giao lệnh V2, =2 Giao lệnh V3, =3 Xe điều chuyển (dừng lại chuyển khách)
        /// </summary>
        [PropertyIndex(Index = 1)]
        public byte Code { get; set; }

        /// <summary>
        /// long, thời gian đập cuốc ?ms
        /// </summary>
        [PropertyIndex(Index = 2)]
        public long DateBan { get; set; }
    }
}
