using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2106 Tài xế đã đến điểm đón, mời khách lên xe
    /// </summary>
    public class InviteMessage2106 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }
    }
}
