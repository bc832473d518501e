/*
 * Pairs an integer kind, read from the JSON key "type", with an integer percent.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class CalcEstimate
    {
        [JsonProperty("type")]
        public int Kind { get; set; }

        [JsonProperty("percent")]
        public int Percent { get; set; }
    }
}
