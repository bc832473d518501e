/*
 * Mirrors ValidateCardToGift field for field, but the controller derives from BaseController
 * rather than HttpJsonAction. Keep both sets of JSON keys aligned if callers share code between
 * them.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Card;

namespace Shared.Connect.Controller.Gift
{
    public class ValidateCardToGiftCustController:BaseController<ValidateCardToGiftCustRequest, ValidateCardToGiftCustResponse>
    {
        
    }

    public class ValidateCardToGiftCustRequest:AppRequest
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

    }

    public class ValidateCardToGiftCustResponse
    {
        /// <summary>
        /// CardPaymentStatus is reached through the Card namespace imported above, the same status
        /// type the card models use.
        /// </summary>
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("Serial")]
        public string Serial { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("CustomerName")]
        public string CustomerName { get; set; }
    }
}
