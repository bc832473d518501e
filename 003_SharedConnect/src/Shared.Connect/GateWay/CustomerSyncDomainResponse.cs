/*
 * JSON response of the first domain sync action. It holds a GateWayDomainStatus, the company id
 * and name, a TCP domain with a separate int port, HTTP and web domains, two color strings, two
 * gateway domains and a UseBackupServer flag. Its properties and JSON keys match
 * CustomerSyncDomainV2Response one for one, so an edit to either type is not carried over to the
 * other.
 */
using Newtonsoft.Json;

namespace Shared.Connect.GateWay
{
    public class CustomerSyncDomainResponse
    {
        [JsonProperty("DomainStatus")]
        public GateWayDomainStatus DomainStatus { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("TcpDomain")]
        public string TcpDomain { get; set; }

        [JsonProperty("TcpPort")]
        public int TcpPort { get; set; }

        [JsonProperty("HttpDomain")]
        public string HttpDomain { get; set; }

        [JsonProperty("WebDomain")]
        public string WebDomain { get; set; }

        [JsonProperty("CompanyName")]
        public string CompanyName { get; set; }

        [JsonProperty("PrimaryColor")]
        public string PrimaryColor { get; set; }

        [JsonProperty("SecondColor")]
        public string SecondColor { get; set; }
        
        [JsonProperty("Gateway1Domain")]
        public string Gateway1Domain { get; set; }
        
        [JsonProperty("Gateway2Domain")]
        public string Gateway2Domain { get; set; }
        
        [JsonProperty("UseBackupServer")]
        public bool UseBackupServer { get; set; }
    }
}
