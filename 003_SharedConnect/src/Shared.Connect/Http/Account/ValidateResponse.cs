/*
 * Validate reply with a byte Status and the account's email, name and Avartar string at
 * PropertyIndex 0 to 3.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class ValidateResponse
    {
        [PropertyIndex(Index = 0)] public byte Status { get; set; }
        [PropertyIndex(Index = 1)] public string Email { get; set; }
        [PropertyIndex(Index = 2)] public string Name { get; set; }
        [PropertyIndex(Index = 3)] public string Avartar { get; set; }
    }
}
