/*
 * Balance reply: a CardPaymentStatus and CurrentMoney as double, whereas
 * ValidateAppCardForPaymentResponse sends CurrentMoney as int.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Card;

namespace Shared.Connect.Controller.Wallet
{
    public class CustGetCardBalanceResponse
    {
        [JsonProperty("Status")] public CardPaymentStatus Status { get; set; }
        [JsonProperty("CurrentMoney")] public double CurrentMoney { get; set; }
    }
}
