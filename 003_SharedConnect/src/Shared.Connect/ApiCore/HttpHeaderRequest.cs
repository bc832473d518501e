/*
 * Request header fields are serialized under short JSON names such as RC, CId and BV, and Language
 * and Os get defaults.
 */
using Newtonsoft.Json;
using Shared.Core.Utilities;

namespace Shared.Connect.ApiCore
{
    public class HttpHeaderRequest
    {
        [JsonProperty("RC")]
        public string RequestCode { get; set; }

        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("Language")]
        public string Language { get; set; } = "vi";
        
        [JsonProperty("CId")]
        public int CompanyId { get; set; }

        [JsonProperty("BV")]
        public int BusinessVersion { get; set; }
        
        [JsonProperty("AVersion")]
        public int AppVersion { get; set; }

        [JsonProperty("Os")]
        public AppOnOsType Os { get; set; } = Utils.iOS ? AppOnOsType.Apple : AppOnOsType.Android;

        /// <summary>
        /// Holds flag bits; BaseController merges the app's flags into this value rather than
        /// replacing it.
        /// </summary>
        [JsonProperty("State")]
        public int State { get; set; }
    }
}
