/*
 * Sign-in request for CustLogin, carrying only a phone number at PropertyIndex 0.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Account
{
    public class SignInRequest
    {
        [PropertyIndex(Index = 0)] public string PhoneNumber { get; set; }
    }
}
