/*
 * Credentialed request with paging fields. If these fields are missing from the JSON, the request
 * asks for page 1 with a page size of 10.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.BaseRequest
{
    public class PagingRequest : AppRequest
    {
        [JsonProperty("PageNumber")]
        public int PageNumber { get; set; } = 1;

        [JsonProperty("PageSize")]
        public int PageSize { get; set; } = 10;
    }
}
