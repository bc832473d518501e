/*
 * Declares the request and response for paying a booking and creating a trip in one call, and the
 * controller adds nothing beyond its BaseController type arguments. The request names the booking,
 * the amount and the card serial, along with OTP verification, QR source and driver QR action
 * values taken from the card and wallet namespaces. The response reports a paid status, a card
 * payment status and a message.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.Wallet;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.App40806
{
    public class PaidAndCreateTripByCustomerController : BaseController<PaidAndCreateTripByCustomerRequest, PaidAndCreateTripByCustomerResponse> { }

    public class PaidAndCreateTripByCustomerRequest
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        /// <summary>
        /// Money is a double, so the amount is serialized as a JSON number that can carry a
        /// fractional part.
        /// </summary>
        [JsonProperty("Money")]
        public double Money { get; set; }

        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("OtpVerification")]
        public OtpVerification OtpVerification { get; set; }

        [JsonProperty("QrSource")]
        public QrcodeSourceGenerator QrSource { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("Action")]
        public DriverQrCodeAction Action { get; set; }
    }

    public class PaidAndCreateTripByCustomerResponse
    {
        [JsonProperty("PaidStatus")]
        public PaidByCardStatus PaidStatus { get; set; }

        [JsonProperty("CardStatus")]
        public CardPaymentStatus CardStatus { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
