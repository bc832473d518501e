/*
 * JSON shapes of a VietMap search response: a status code, a message, and a data object holding
 * the list of found features.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Business.Components.Search.VietMap
{
    public class VietMapSearchViewResponse
    {
        /// <summary>
        /// VietMapAutoCompleteImpl compares this value to "OK" before reading Data.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public VietMapData Data { get; set; }
    }
    
    public class VietMapData
    {
        [JsonProperty("features")]
        public List<VietMapItem> Features { get; set; }
    }
    
}
