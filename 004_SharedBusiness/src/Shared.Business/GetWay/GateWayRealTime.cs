/*
 * Checks in the background whether the server has switched between normal and backup servers, and
 * restarts the app when it has. CheckBackupGateWayAsync runs only while online and moves the work
 * off the calling thread. CheckBackupGateWay sends one sync-domain request to gateway 1 for the
 * current minor host, and _isRequesting blocks overlapping requests until the call finishes.
 * GateWayRealTimeSync is a sync view model whose version data is fixed and whose result handlers
 * do nothing.
 */
#region

using System.Threading.Tasks;
using Shared.Business.Components.LoadApp.SyncData;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.GateWay;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Utilities;

#endregion

namespace Shared.Business.GetWay
{
    public static class GateWayRealTime
    {
        /// <summary>
        /// Set just before the request and cleared in OnFinish; while it is true, further checks
        /// return at once.
        /// </summary>
        private static bool _isRequesting;

        public static void CheckBackupGateWayAsync()
        {
            if (!NetworkAccessUtils.IsConnected())
            {
                return;
            }

            Task.Run(CheckBackupGateWay);
        }

        private static async void CheckBackupGateWay()
        {
            if (_isRequesting)
            {
                return;
            }

            var currentHost = SessionStore.GateWayMinorHost;
            if (currentHost == null)
            {
                return;
            }

            var gateWay1Host = GateWayProcess.GetHttpGw1(SessionStore.GateWays.TryGet(HostRealmKey.GateWay1));

            var request = GateWayProcess.CreateRequest(gateWay1Host);

            _isRequesting = true;
            await new CustomerSyncDomainV2Controller()
                .SetTimeout(5000)
                .OnSubscribe(request)
                .SetUrl(gateWay1Host.HttpDomain)
                .OnAuthenticate(response => { return false; })
                .OnFinish(() => { _isRequesting = false; })
                .OnComplete(response => { OnComplete(currentHost, response); });
        }

        /// <summary>
        /// A domain in Updating status only shows a notice. Otherwise the app clears version data
        /// and restarts only when the backup flag differs, for example current false and response
        /// true.
        /// </summary>
        private static void OnComplete(HostRealmEntity currentHost, CustomerSyncDomainV2Response response)
        {
            if (response.DomainStatus == GateWayDomainStatus.Updating)
            {
                UiUtils.ShowSyncUpdatingNotify();
                return;
            }

            if (currentHost.UseBackupServer == response.UseBackupServer)
            {
                return;
            }

            VersionDataDao.DeleteAll();
            PageMap.RestartApp();
        }
    }

    public class GateWayRealTimeSync : ISyncDataViewModel
    {
        public VersionData GetVersionData()
        {
            var masterData = new VersionData();
            // Under this option the three version fields are set to int.MaxValue; otherwise they
            // keep the values of a new VersionData.
            if (SessionStore.Option.IsQuavoRix)
            {
                masterData.HighLight = int.MaxValue;
                masterData.Price = int.MaxValue;
                masterData.FeedbackType = int.MaxValue;
            }

            return masterData;
        }

        public async Task ShowWaiting()
        {
            await Shared.Core.Dialog.WaitDialog.Show("Đang đồng bộ dữ liệu");
        }

        public async Task HideWaiting()
        {
            await Shared.Core.Dialog.WaitDialog.Dismiss();
        }

        public void ShowSyncError(string response, Connect.Http.Sync.SyncErrorType syncErrorType,
            string description = null)
        {
        }

        public Task ShowSyncSuccess(System.Collections.Generic.IDictionary<int, Models.RegionArea> regionAreas)
        {
            return Task.CompletedTask;
        }
    }
}
