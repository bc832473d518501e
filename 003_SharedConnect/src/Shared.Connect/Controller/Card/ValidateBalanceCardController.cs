/*
 * Defines the card balance check exchange. The request gives a serial, a mobile number, a booking
 * id, an amount and a postpaid flag. The response returns a payment status, a message and an
 * associated MemberCardV7Model.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Card
{
    public class ValidateBalanceCardController : BaseController<ValidateBalanceCardRequest, ValidateBalanceCardResponse
        >
    {
    }

    public class ValidateBalanceCardRequest
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("BookId")]
        public string BookId { get; set; }

        [JsonProperty("Money")]
        public double Money { get; set; }

        /// <summary>
        /// A plain bool, so a flag that is never set is sent as false.
        /// </summary>
        [JsonProperty("IsUsingPostpaid")]
        public bool IsUsingPostpaid { get; set; }
    }

    public class ValidateBalanceCardResponse
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("AssociateCard")]
        public MemberCardV7Model AssociateCard { get; set; }
    }
}
