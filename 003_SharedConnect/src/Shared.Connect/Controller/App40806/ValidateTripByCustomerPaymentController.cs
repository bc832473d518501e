/*
 * Defines the card validation exchange used at payment time. The request gives a card serial, a
 * mobile number, a booking id and an amount. The response derives from CardInfo and adds no
 * fields, so whatever CardInfo serializes is the whole reply.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Card;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.App40806
{
    public class ValidateTripByCustomerPaymentController:BaseController<ValidateCardByPaymentRequest, ValidateCardByPaymentResponse>
        
    {
        
    }
    public class ValidateCardByPaymentRequest
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("BookId")]
        public string BookId { get; set; }

        [JsonProperty("Money")]
        public double Money { get; set; }
    }

    public class ValidateCardByPaymentResponse : CardInfo
    {
        
    }
}
