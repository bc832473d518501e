/*
 * Pairs a request carrying a card Serial and NewPin with a status and message response, and binds
 * them through ChangeCardPinController to HttpJsonAction. The request extends AppRequest, so it
 * also carries whatever that base declares.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Card
{
    public class ChangeCardPinController: HttpJsonAction<ChangeCardPinRequest, ChangeCardPinResponse>
    {
        
    }

    public class ChangeCardPinRequest: AppRequest
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }
        [JsonProperty("NewPin")]
        public string NewPin { get; set; }
    }

    public class ChangeCardPinResponse:ICardResponse
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
