/*
 * Holds extra company settings read from JSON. Each property is bound to a JSON key spelled the
 * same as its name.
 */
using Newtonsoft.Json;

namespace Shared.Business.Storage.Bo
{
    public class CompanyOption
    {
        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("LogoLink")]
        public string LogoLink { get; set; }

        /// <summary>
        /// ServerType is a byte, so a JSON number outside 0 to 255 cannot be read into it.
        /// </summary>
        [JsonProperty("ServerType")]
        public byte ServerType { get; set; }

        [JsonProperty("Group")]
        public int Group { get; set; }

        [JsonProperty("GroupName")]
        public string GroupName { get; set; }

        [JsonProperty("Desc")]
        public string Desc { get; set; }
    }
}
