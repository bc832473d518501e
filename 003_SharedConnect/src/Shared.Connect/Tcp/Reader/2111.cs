/*
 * Device-token acknowledgement payload that declares no properties for serialization.
 */
namespace Shared.Connect.Tcp.Reader
{
    public class AckDeviceTokenMessage2111
    {
    }
}
