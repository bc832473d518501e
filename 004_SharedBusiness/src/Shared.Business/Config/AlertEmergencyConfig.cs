/*
 * Holds four switches bound from JSON, all false unless set; the key "contact" binds to IsContact,
 * not to a same-named property.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AlertEmergencyConfig : IConstant
    {
        [JsonProperty("emergency")]
        public bool Emergency { get; set; }

        [JsonProperty("warning")]
        public bool Warning { get; set; }

        [JsonProperty("share")]
        public bool Share { get; set; }

        [JsonProperty("contact")]
        public bool IsContact { get; set; }
    }
}
