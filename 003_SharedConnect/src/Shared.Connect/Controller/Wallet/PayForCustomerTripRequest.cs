/*
 * Trip payment request: booking id, card serial, payer coordinate, paying app, total as double, a
 * note and the QR source. Unlike the QR-scan and card-validation requests it does not inherit
 * AppRequest, so those base fields are not part of it.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.BaseRequest;
using Shared.Core.Model;

namespace Shared.Connect.Controller.Wallet
{
    public class PayForCustomerTripRequest
    {
        [JsonProperty("BookId")] public string BookId { get; set; }
        [JsonProperty("Serial")] public string Serial { get; set; }

        [JsonProperty("Coordinate")] public LatLng Coordinate { get; set; }

        [JsonProperty("PaymentAppId")] public PaymentAppId PaymentAppId { get; set; }

        [JsonProperty("TotalMoney")] public double TotalMoney { get; set; }
        [JsonProperty("Note")] public string Note { get; set; }
        [JsonProperty("QrSource")] public QrcodeSourceGenerator QrSource { get; set; }
    }
}
