/*
 * JSON shape for a stored pair of app and library version numbers, both ints.
 */
using Newtonsoft.Json;

namespace Shared.Business.Storage.Preference
{
    public class PreferenceVersionApp
    {
        [JsonProperty("appVersion")]
        public int AppVersion { get; set; }
        [JsonProperty("libVersion")]
        public int LibVersion { get; set; }
    }
}
