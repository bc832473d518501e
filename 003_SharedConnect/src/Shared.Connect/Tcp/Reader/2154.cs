/*
 * Driver-missed acknowledgement payload with one Status flag marked for byte serialization.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    public class AckDriverMissedMessage2154
    {
        [PropertyIndex]
        public bool Status { get; set; }
    }
}
