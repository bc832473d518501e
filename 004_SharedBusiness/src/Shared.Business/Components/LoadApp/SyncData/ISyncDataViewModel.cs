/*
 * Callbacks the data sync step needs from its view: version data, a waiting indicator, typed error
 * reports and success with int-keyed region areas.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync;

namespace Shared.Business.Components.LoadApp.SyncData
{
    public interface ISyncDataViewModel
    {
        VersionData GetVersionData();

        Task ShowWaiting();

        Task HideWaiting();

        void ShowSyncError(string response, SyncErrorType syncErrorType, string description = null);

        Task ShowSyncSuccess(IDictionary<int, RegionArea> regionAreas);
    }
}
