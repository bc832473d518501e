/*
 * JSON request for the first domain sync action. It identifies the app by package name, OsType and
 * company id, and also carries a UseServerTest flag.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.GateWay
{
    public class CustomerSyncDomainRequest
    {
        [JsonProperty("PackageName")]
        public string PackageName { get; set; }

        [JsonProperty("OsType")]
        public OsType OsType { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("UseServerTest")]
        public bool UseServerTest { get; set; }
    }
}
