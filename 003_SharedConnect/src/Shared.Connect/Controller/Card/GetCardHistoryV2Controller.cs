/*
 * Has the same request and response fields as GetCardHistory and the same HistoryPaymentCardV4
 * entries, but the controller derives from BaseController instead of HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Card
{
    public class GetCardHistoryV2Controller : BaseController<GetCardHistoryV2Request, GetCardHistoryV2Response>
    {
    }

    public class GetCardHistoryV2Request : PagingRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Serial")]
        public string Serial { get; set; }
    }

    /// <summary>
    /// Implements ICardResponse like the first version, so code that works through that interface
    /// can read the status and message of both.
    /// </summary>
    public class GetCardHistoryV2Response : ListResponse<HistoryPaymentCardV4>, ICardResponse
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
