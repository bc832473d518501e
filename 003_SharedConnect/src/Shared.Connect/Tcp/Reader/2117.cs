using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2117 Đổi tài xế: xe cũ hủy, đang tìm xe khác
    /// </summary>
    public class ChangeDriverMessage2117 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }
    }
}
