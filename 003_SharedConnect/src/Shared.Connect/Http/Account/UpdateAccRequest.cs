/*
 * Account update request for the Trusted2 action. It carries language, credentials, a Uuid and
 * profile fields at PropertyIndex 0 to 8 in declaration order.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class UpdateAccRequest
    {
        [PropertyIndex(Index = 0)] public short Language { get; set; }
        [PropertyIndex(Index = 1)] public string CountryCode { get; set; }
        [PropertyIndex(Index = 2)] public string PhoneNumber { get; set; }
        [PropertyIndex(Index = 3)] public string Password { get; set; }
        [PropertyIndex(Index = 4)] public string Uuid { get; set; }
        [PropertyIndex(Index = 5)] public string Email { get; set; }
        [PropertyIndex(Index = 6)] public string Name { get; set; }
        /// <summary>
        /// ImageBase64 is a plain string, and nothing in this type encodes or checks it.
        /// </summary>
        [PropertyIndex(Index = 7)] public string ImageBase64 { get; set; }
        [PropertyIndex(Index = 8)] public string Address { get; set; }
    }
}
