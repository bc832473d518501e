/*
 * JSON request for V2 domain sync. It replaces the first version's OsType, company id and test
 * flag with a ConnectionEnvType and a UseBackupServer flag.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.GateWay
{
    public class CustomerSyncDomainV2Request
    {
        [JsonProperty("PackageName")]
        public string PackageName { get; set; }

        [JsonProperty("ConnectionEnvType")]
        public ConnectionEnvType ConnectionEnvType { get; set; }

        [JsonProperty("UseBackupServer")]
        public bool UseBackupServer { get; set; }
    }
}
