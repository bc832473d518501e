/*
 * Payment result status; Msg is read and written under the JSON key Message.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Wallet
{
    public class PayForCustomerTripResponse
    {
        [JsonProperty("Status")] public PaidByCardStatus Status { get; set; }
        [JsonProperty("Message")] public string Msg { get; set; }
    }
}
