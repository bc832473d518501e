/*
 * Reply to Trusted2, with a byte Status and a string Message at PropertyIndex 0 and 1.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class UpdateAccResponse
    {
        [PropertyIndex(Index = 0)] public byte Status { get; set; }
        [PropertyIndex(Index = 1)] public string Message { get; set; }
    }
}
