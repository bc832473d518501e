/*
 * Maps the JSON key "type" onto an AddressDisplayType value.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AddressConfig
    {
        [JsonProperty("type")]
        public AddressDisplayType AddressDisplayType { get; set; }
    }
}
