/*
 * Comment text plus a show-phone flag, serialized under the short JSON keys c and p.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Model
{
    public class JsonComment
    {
        [JsonProperty("p")]
        public bool IsShowPhoneUser { get; set; }

        [JsonProperty("c")]
        public string Comment { get; set; }
    }
}
