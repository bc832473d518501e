/*
 * Carries two strings read from JSON, a normal one and a debug one; each stays null if its key is
 * absent.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AdvertisementConfig
    {
        [JsonProperty("appsFlyer")]
        public string AppsFlyer { get; set; }

        [JsonProperty("appsFlyerDebug")]
        public string AppsFlyerDebug { get; set; }
    }
}
