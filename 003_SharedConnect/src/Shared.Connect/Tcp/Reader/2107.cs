using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2107 Tài xế đã đón được khách
    /// </summary>
    public class CatcherUserMessage2107 : IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }
    }
}
