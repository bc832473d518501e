/*
 * Request for the Validate action. It holds a verify code, country code, phone, password and Uuid
 * at PropertyIndex 0 to 4 in declaration order.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class ValidateRequest
    {
        [PropertyIndex(Index = 0)] public string VerifyCode { get; set; }
        [PropertyIndex(Index = 1)] public string CountryCode { get; set; }
        [PropertyIndex(Index = 2)] public string Phone { get; set; }
        [PropertyIndex(Index = 3)] public string Password { get; set; }
        [PropertyIndex(Index = 4)] public string Uuid { get; set; }
    }
}
