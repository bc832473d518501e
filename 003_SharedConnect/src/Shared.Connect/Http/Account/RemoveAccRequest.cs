/*
 * Account removal request for the Delete2 action, holding a country code, phone number and
 * password at PropertyIndex 0 to 2.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class RemoveAccRequest
    {
        [PropertyIndex(Index = 0)] public string CountryCode { get; set; }
        [PropertyIndex(Index = 1)] public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 2)] public string Password { get; set; }
    }
}
