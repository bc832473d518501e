using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Model
{
    public class NetAddress
    {
        [JsonProperty("tcp")]
        public string IpAddress { get; set; }

        [JsonProperty("port")]
        public int Port { get; set; }

        [JsonProperty("http")]
        public string Http { get; set; }

        [JsonProperty("admin")]
        public string Admin { get; set; }

        [JsonProperty("netSystemType")]
        public ConnectionEnvType ConnectionEnvType { get; set; }

        /// <summary>
        /// JSON deserialization uses this constructor and sets Http directly, so values read from
        /// JSON are not prefixed.
        /// </summary>
        public NetAddress()
        {
        }

        public NetAddress(string ipAddress, int port, string http, string admin)
        {
            IpAddress = ipAddress;
            Port = port;
            SetPrefixHttp(http);
            Admin = admin;
        }

        public NetAddress(string ipAddress, int port, string http, int httpPort, string admin) :
            this(ipAddress, port, $"{http}:{httpPort}", admin)
        {
        }

        /// <summary>
        /// Prefix http://
        /// </summary>
        private const string HttpPrefix = "http://";

        private void SetPrefixHttp(string http)
        {
            // Adds the prefix only when it is absent, so already prefixed input is not doubled.
            if (!http.StartsWith(HttpPrefix))
                Http = HttpPrefix + http;
            else
                Http = http;
        }
    }
}
