/*
 * Query or body model for the add2geo call, carrying one keys string.
 */
using Newtonsoft.Json;

namespace Shared.Connect.BASearch
{
    public class Add2GeoRequest
    {
        [JsonProperty("keys")] 
        public string Keys { get; set; }
    }
}
