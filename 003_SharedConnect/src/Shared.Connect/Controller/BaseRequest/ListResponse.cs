/*
 * Generic response that wraps a list under the JSON key Models. It implements IListResponse, so
 * list endpoints share this shape.
 */
using System.Collections.Generic;
using Shared.Connect.Controller.Api;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.BaseRequest
{
    public class ListResponse<T> : IListResponse<T>
    {
        [JsonProperty("Models")]
        public List<T> Models { get; set; }
    }
}
