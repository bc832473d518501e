/*
 * Declares the JSON action that fetches cancel reasons. Its request carries a CommandSource and a
 * CommandGroupType from BaseRequest. Its response is a ListResponse of CancelReason id and
 * description pairs.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller
{
    public class GetCancelReasonController : HttpJsonAction<GetCancelReasonRequest, GetCancelReasonResponse>
    {
    }

    public class GetCancelReasonRequest
    {
        [JsonProperty("CommandSource")]
        public CommandSource CommandSource { set; get; }

        [JsonProperty("CommandGroupType")]
        public CommandGroupType CommandGroupType { set; get; }
    }
    /// <summary>
    /// Adds no members, so the list and any other response fields come from
    /// ListResponse&lt;CancelReason&gt;.
    /// </summary>
    public class GetCancelReasonResponse : ListResponse<CancelReason>
    {
    }

    public class CancelReason
    {
        [JsonProperty("ReasonId")]
        public int ReasonId { set; get; }

        [JsonProperty("ReasonDes")]
        public string ReasonDes { set; get; }
    }
}
