/*
 * Declares the third customer news action. Its request replaces V2's CompanyId with the paging
 * members inherited from BaseRequest.PagingRequest. Its response has the same shape as V2's.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class CustomerNewsV3Controller : HttpJsonAction<CustomerNewsV3Request, CustomerNewsV3Response>
    {
    }

    public class CustomerNewsV3Request : BaseRequest.PagingRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { set; get; }

        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { set; get; }
    }

    public class CustomerNewsV3Response
    {
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { set; get; }

        /// <summary>
        /// Reuses ArticleResV2 under the CustomerNews key, exactly as V2 does.
        /// </summary>
        [JsonProperty("CustomerNews")]
        public List<ArticleResV2> Articles { get; set; }
    }
}
