/*
 * Card validation request with the same AppRequest base and fields as QrScannerForPaymentRequest:
 * serial, mobile, booking id and total.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Wallet
{
    public class ValidateAppCardForPaymentRequest : AppRequest
    {
        [JsonProperty("Serial")] public string Serial { get; set; }
        [JsonProperty("Mobile")] public string Mobile { get; set; }
        [JsonProperty("BookId")] public string BookId { get; set; }
        [JsonProperty("TotalMoney")] public double TotalMoney { get; set; }
    }
}
