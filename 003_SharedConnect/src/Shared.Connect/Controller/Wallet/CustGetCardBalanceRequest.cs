/*
 * Balance query identified only by the customer's mobile number and password.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Wallet
{
    public class CustGetCardBalanceRequest
    {
        [JsonProperty("Mobile")] public string Mobile { get; set; }
        [JsonProperty("Password")] public string Password { get; set; }
    }
}
