/*
 * Finds the company's server hosts through two gateways and stores what they return. CheckGateWay
 * sends a sync-domain request to gateway 1, using the stored gateway-1 host or the built-in
 * default. On error it repeats the same request against gateway 2. If that also fails, UpdateHosts
 * sends an HttpException result to the caller's callback. On success UpdateHosts writes the minor
 * company host and any gateway domains into HostRealmDao and reports Completed;
 * ReloadDomainFromGateWay later reads those stored hosts back into SessionStore and applies the
 * domain, colors and app name.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.GateWay;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.GetWay
{
    public class CheckGateWayParam<T>
    {
        public Action<T> Callback { set; get; }

        public Dictionary<HostRealmKey, HostRealmEntity> LocalHosts { set; get; }
    }

    public static class GateWayProcess
    {
        // Gw1: Gateway nhánh 1
        // Gw2: Gateway nhánh 2
        public const string HttpGw1 = "http://releasegw1.gateway.example";

        public const string HttpGw2 = "http://releasegw2.gateway.example";

        /// <summary>
        /// Gw1 mặc định có một số thông tin bắt buộc
        /// Lần đầu khi chạy app không có connection (có local) thì lấy máy chủ này đầu tiên
        /// Nếu có local host thì lấy của local
        /// </summary>
        public static HostRealmEntity GetHttpGw1(HostRealmEntity entity)
        {
            // A null entity is replaced by a new one, and a stored host keeps its own HttpDomain.
            // Only a blank or whitespace domain is filled with the built-in gateway 1 address,
            // written into the passed object itself.
            var host = entity ?? new HostRealmEntity();
            if (string.IsNullOrWhiteSpace(host.HttpDomain))
            {
                host.HttpDomain = HttpGw1;
            }

            return host;
        }

        /// <summary>
        /// Gw2 mặc định có một số thông tin bắt buộc
        /// Lần đầu khi chạy app không có connection (có local) thì lấy máy chủ này đầu tiên
        /// Nếu có local host thì lấy của local
        /// </summary>
        private static HostRealmEntity GetHttpGw2(HostRealmEntity entity)
        {
            var host = entity ?? new HostRealmEntity();
            if (string.IsNullOrWhiteSpace(host.HttpDomain))
            {
                host.HttpDomain = HttpGw2;
            }

            return host;
        }

        /// <summary>
        /// Tạo request
        /// </summary>
        public static CustomerSyncDomainV2Request CreateRequest(HostRealmEntity entity)
        {
            if (entity == null)
            {
                entity = new HostRealmEntity();
            }

            // Starts from the cached environment and switches to BackupServer only when that
            // environment is go-live and the host asks for the backup server. For example, go-live
            // with UseBackupServer true sends BackupServer, while any other environment is sent
            // unchanged.
            var envType = SharedCache.ConnectionEnv;
            if (ConnectionEnvUtils.IsGoLive(envType) && entity.UseBackupServer)
            {
                envType = ConnectionEnvType.BackupServer;
            }

            // The package name comes from the cached app id, falling back to the platform package
            // name from Xamarin.Essentials when that id is null.
            return new CustomerSyncDomainV2Request
            {
                PackageName = SharedCache.AppId ?? AppInfo.PackageName,
                ConnectionEnvType = envType,
                UseBackupServer = entity.UseBackupServer
            };
        }

        /// <summary>
        /// Kiểm tra gateway
        /// </summary>
        public static async void CheckGateWay(CheckGateWayParam<HttpResponse<CustomerSyncDomainV2Response>> param)
        {
            // The gateway URL comes from the stored GateWay1 entry, while the request's backup
            // flag comes from the stored CompanyMinor entry. A null entry falls back to the
            // defaults in GetHttpGw1 and CreateRequest.
            var host = GetHttpGw1(param.LocalHosts.TryGet(HostRealmKey.GateWay1));
            var request = CreateRequest(param.LocalHosts?.TryGet(HostRealmKey.CompanyMinor));

            // Configured with SetRetry(1) and a 5000 ms timeout. An error hands the same request
            // to gateway 2, so gateway 2 is tried only after gateway 1 fails.
            await new CustomerSyncDomainV2Controller()
                .SetRetry(1)
                .SetTimeout(5000)
                .OnSubscribe(request)
                .SetUrl(host.HttpDomain)
                .OnError((code, response) => { CheckGateWay2(request, param); })
                .OnComplete(response => { UpdateHosts(response, param); });
        }

        /// <summary>
        /// Kiểm tra gateway 2
        /// </summary>
        private static async void CheckGateWay2(CustomerSyncDomainV2Request request,
            CheckGateWayParam<HttpResponse<CustomerSyncDomainV2Response>> param)
        {
            var host = GetHttpGw2(param.LocalHosts.TryGet(HostRealmKey.GateWay2));

            // This is the last attempt: an error here passes a null response to UpdateHosts, which
            // turns it into an HttpException result.
            await new CustomerSyncDomainV2Controller()
                .SetRetry(1)
                .SetTimeout(5000)
                .OnSubscribe(request)
                .SetUrl(host.HttpDomain)
                .OnError((code, response) => { UpdateHosts(null, param); })
                .OnComplete(response => { UpdateHosts(response, param); });
        }

        /// <summary>
        /// Callback khi khi lấy được host từ gateway
        /// </summary>
        private static void UpdateHosts(CustomerSyncDomainV2Response response,
            CheckGateWayParam<HttpResponse<CustomerSyncDomainV2Response>> param)
        {
            // A null response means both gateways failed; the callback gets only the HttpException
            // code and nothing is stored.
            if (response == null)
            {
                param.Callback(new HttpResponse<CustomerSyncDomainV2Response>
                {
                    ErrorCode = ErrorCode.HttpException
                });
                return;
            }

            // Nếu có Tcp Domain thì mới set cho minor host
            if (!string.IsNullOrWhiteSpace(response.TcpDomain))
            {
                var prevMinor = param.LocalHosts?.TryGet(HostRealmKey.CompanyMinor);
                // The host counts as changed when nothing was stored or the TCP domain differs
                // ignoring case. For example, stored abc and returned ABC is no change, while
                // stored abc and returned xyz is, and only a change clears the stored version
                // data.
                var isChange = prevMinor == null ||
                               !prevMinor.TcpDomain.Equals(response.TcpDomain,
                                   StringComparison.CurrentCultureIgnoreCase);

                // The minor host is saved under the CompanyMinor key only when the response has a
                // TCP domain; without one the previously stored minor host stays as it is.
                HostRealmDao.Insert(new Data.RealmEntity.HostRealm
                {
                    Key = (int)HostRealmKey.CompanyMinor,
                    CompanyId = response.CompanyId,
                    CompanyName = response.CompanyName,
                    HttpDomain = response.HttpDomain,
                    TcpDomain = response.TcpDomain,
                    TcpPort = response.TcpPort,
                    WebDomain = response.WebDomain,
                    PrimaryColor = response.PrimaryColor,
                    SecondColor = response.SecondColor,
                    UseBackupServer = response.UseBackupServer,
                    DomainStatus = (int)response.DomainStatus
                });

                if (isChange)
                {
                    VersionDataDao.DeleteAll();
                    Logger.Debug("Đã xóa version đồng bộ khi chuyển domain");
                }
            }

            // Nếu có Gateway1Domain thì mới set cho gateway 1
            if (!string.IsNullOrWhiteSpace(response.Gateway1Domain))
            {
                // A returned gateway domain replaces the stored gateway entry, so the next
                // CheckGateWay calls it instead of the built-in default; the field name is saved
                // as the company name.
                HostRealmDao.Insert(new Data.RealmEntity.HostRealm
                {
                    Key = (int)HostRealmKey.GateWay1,
                    CompanyName = nameof(response.Gateway1Domain),
                    CompanyId = response.CompanyId,
                    HttpDomain = response.Gateway1Domain
                });
            }

            // Nếu có Gateway2Domain thì mới set cho gateway 2
            if (!string.IsNullOrWhiteSpace(response.Gateway2Domain))
            {
                HostRealmDao.Insert(new Data.RealmEntity.HostRealm
                {
                    Key = (int)HostRealmKey.GateWay2,
                    CompanyName = nameof(response.Gateway2Domain),
                    CompanyId = response.CompanyId,
                    HttpDomain = response.Gateway2Domain
                });
            }

            // Reached whenever a response arrived, even one with no TCP or gateway domains; the
            // callback then gets Completed with that response.
            param.Callback?.Invoke(new HttpResponse<CustomerSyncDomainV2Response>
            {
                ErrorCode = ErrorCode.Completed,
                Data = response
            });
        }

        /// <summary>
        /// Lấy domain từ gateway
        /// </summary>
        public static void ReloadDomainFromGateWay()
        {
            // Stored hosts are loaded into the session first and the minor host is read from the
            // session right after, so entries written by UpdateHosts take effect only once this
            // runs.
            SessionStore.GateWays = HostRealmDao.GetDictionary();
            var gateWayMinorHost = SessionStore.GateWayMinorHost;
            Logger.Debug($"ReloadDomainFromGateWay netDebug =>", gateWayMinorHost);
            // With no minor host nothing is applied, and the domain, colors and app name stay as
            // they were.
            if (gateWayMinorHost != null)
            {
                SessionStore.RegistryMinorDomain(gateWayMinorHost);

                // Set màu header
                if (!string.IsNullOrWhiteSpace(gateWayMinorHost.PrimaryColor))
                {
                    var color = Color.FromHex(gateWayMinorHost.PrimaryColor);
                    NativeHelperService.Current.SetStatusBarColor(color);
                    ResValue.Add(nameof(Colors.Primary), color);
                }

                if (!string.IsNullOrWhiteSpace(gateWayMinorHost.SecondColor))
                {
                    var color = Color.FromHex(gateWayMinorHost.SecondColor);
                    ResValue.Add(nameof(Colors.Second), color);
                }

                // Set App name
                if (!string.IsNullOrWhiteSpace(gateWayMinorHost.AppName))
                {
                    CoreStore.Current.AppName = gateWayMinorHost.AppName;
                    ResValue.Add(nameof(Strings.AboutCopyright), "©2021 " + gateWayMinorHost.AppName);
                }
            }
        }
    }
}
