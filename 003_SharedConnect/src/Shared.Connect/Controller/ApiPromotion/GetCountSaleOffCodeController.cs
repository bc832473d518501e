/*
 * Uses the same request type as the full sale-off code listing, but the response holds only an
 * integer count.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.ApiPromotion
{
    public class GetCountSaleOffCodeController : BaseController<GetSaleOffCodeV5Request, GetCountSaleOffCodeResponse> { }

    public class GetCountSaleOffCodeResponse {
        [JsonProperty("Count")]
        public int Count { get; set; }
    }
}
