using System;
using System.Collections.Generic;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Model;

namespace Shared.Connect
{
    /// <summary>
    /// Addresses of the servers (the major domain from the app's config, a minor one from the company gateway,
    /// which takes over when set) and the logs of the API calls and TCP messages.
    /// </summary>
    public class NetStore
    {
        private const int MaxApiLogs = 50;

        public static NetStore Current { get; } = new NetStore();

        public static ConnectionEnvType ConnectionEnvType { get; set; } = ConnectionEnvType.Production;

        public NetAddress MajorDomain { get; private set; } = new NetAddress();

        public NetAddress MinorDomain { get; private set; }

        private NetAddress Domain => MinorDomain ?? MajorDomain;

        public string IpAddress => Domain.IpAddress;

        public int Port => Domain.Port;

        public string Http => Domain.Http;

        public string Admin => Domain.Admin ?? MajorDomain.Admin;

        public string Language { get; set; } = "vi";

        public bool IsWriteLogApi { get; set; }

        public long ApiDefaultVersion { get; set; }

        public long ApiGateWayVersion { get; set; }

        public Func<HttpHeaderRequest> OnEventCreateHeaderApi { get; set; }

        /// <summary>
        /// Answers true when it has handled the response itself (e.g. an expired token).
        /// </summary>
        public Func<HttpResponseNoData, bool> OnEventValidApi { get; set; }

        public List<ApiLogModel> ApiLogModels { get; } = new List<ApiLogModel>();

        public List<TcpLogModel> TcpLogModels { get; } = new List<TcpLogModel>();

        public void RegistryMajorDomain(string ipAddress, int port, string http, string admin = null)
        {
            MajorDomain = new NetAddress(ipAddress, port, http, admin) { ConnectionEnvType = ConnectionEnvType };
        }

        public void RegistryMinorDomain(string ipAddress, int port, string http, string admin = null,
            ConnectionEnvType envType = ConnectionEnvType.Production)
        {
            MinorDomain = string.IsNullOrWhiteSpace(http) && string.IsNullOrWhiteSpace(ipAddress)
                ? null
                : new NetAddress(ipAddress, port, string.IsNullOrWhiteSpace(http) ? MajorDomain.Http : http, admin) { ConnectionEnvType = envType };
        }

        public static void AddApiLog(ApiLogModel model)
        {
            var logs = Current.ApiLogModels;
            lock (logs)
            {
                if (logs.Count >= MaxApiLogs)
                {
                    logs.RemoveAt(logs.Count - 1);
                }

                logs.Insert(0, model);
            }
        }
    }
}
