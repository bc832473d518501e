/*
 * Holds a single string that is serialized under the JSON name Param.
 */
using Newtonsoft.Json;

namespace Shared.Connect.ApiCore
{
    public class DataCrypt
    {
        [JsonProperty("Param")]
        public string Param { get; set; }
    }
}
