using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    public class AckLoginMessage2101
    {
        /// <summary>
        /// Trạng thái Login: 0: FAIL (không có lý do cụ thể), 1-9 : Lý do
        /// </summary>
        [PropertyIndex]
        public byte LoginStatus { get; set; }

        /// <summary>
        /// SessionKey, dùng để xác nhận request gửi từ client có phải là clieht này gửi hay không
        /// </summary>
        [PropertyIndex(Index = 1, TypeCode = System.TypeCode.Int16)]
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// long * 1000, thời gian lifband còn lại
        /// </summary>
        [PropertyIndex(Index = 2)]
        public long LiftBanTime { get; set; }

        /// <summary>
        /// Phiên bản máy chủ TMS.
        /// </summary>
        [PropertyIndex(Index = 3)]
        public int ServerVersion { get; set; }
    }
}
