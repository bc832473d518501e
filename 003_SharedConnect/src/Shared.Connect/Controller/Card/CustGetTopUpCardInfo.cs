/*
 * Defines the exchange for fetching top-up details for a card. The request identifies the card by
 * an integer id, with a mobile number and password. The response returns a payment status and a
 * message, plus name, VaId, bank name and QR code value strings.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Card
{
    public class CustGetTopUpCardInfoController : BaseController<CustGetTopUpCardInfoRequest, CustGetTopUpCardInfoResponse
        >
    {
    }

    public class CustGetTopUpCardInfoRequest
    {
        /// <summary>
        /// The explicit zero matches the int default, so a CardId that is never set is sent as 0.
        /// </summary>
        [JsonProperty("CardId")]
        public int CardId { get; set; } = 0;

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }

    public class CustGetTopUpCardInfoResponse
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("VaId")]
        public string VaId { get; set; }

        [JsonProperty("BankName")]
        public string BankName { get; set; }

        [JsonProperty("QrCodeValue")]
        public string QrCodeValue { get; set; }
    }
}
