/*
 * Response envelope from the search service. The search action compares ErrorCode with
 * BAErrorCode.Ok and passes Data to the completion callback; Status is read from the state key.
 */
using Newtonsoft.Json;

namespace Shared.Connect.BASearch
{
    public class HttpResponse<T> : HttpResponseNoData
    {
        [JsonProperty("Data")]
        public T Data { get; set; }
    }

    public class HttpResponseNoData
    {
        [JsonProperty("errorcode")]
        public BAErrorCode ErrorCode { get; set; }

        [JsonProperty("state")]
        public bool Status { get; set; }

        [JsonProperty("RequestId")]
        public string RequestId { get; set; }
    }
}
