/*
 * Ping acknowledgement payload whose single ServerStep flag is marked for byte serialization.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    public class AckPingMessage2109
    {
        [PropertyIndex]
        public bool ServerStep { get; set; }
    }
}
