/*
 * Registration reply with a byte Code, a message, a long Time and a Reference at PropertyIndex 0
 * to 3. Both Register and RegisterV2 use this type.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class RegisterResponse
    {
        [PropertyIndex(Index = 0)] public byte Code { get; set; }
        [PropertyIndex(Index = 1)] public string Message { get; set; }
        [PropertyIndex(Index = 2)] public long Time { get; set; }
        [PropertyIndex(Index = 3)] public string Reference { get; set; }
    }
}
