/*
 * Loads the fixed trucks for the active booking's company, landmark and route, and shows them as a
 * searchable list. Both the first view creation and a pull-to-refresh go through GetFixedTruck.
 * That method sets the no-network, error or success state of the base list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.FixedTruck
{
    public class FixedTruckViewModel : SearchWaitListViewViewModel<FixedTruckModel>
    {
        public override async void OnCreateView()
        {
            // The waiting state is shown before the first load starts, so the list is not blank
            // while the request runs.
            base.SetWaiting();

            await GetFixedTruck();
        }

        protected override async Task RefreshRequest()
        {
            await GetFixedTruck();
        }

        private async Task GetFixedTruck()
        {
            // Without a network connection, no request is sent and only the no-network state is
            // set.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            var request = new FixedTruckRequest
            {
                CompanyId = SessionStore.ActiveBooked.Company.CompanyKey,
                LandmarkId = SessionStore.ActiveBooked.GetLandmark().LandmarkId,
                TruckId = SessionStore.ActiveBooked.Route.RouteId
            };

            // A response whose List is null is treated as an error and shows the no-result
            // message. OnFinish stops the refresh indicator.
            await new GetFixedTruckController()
                .OnSubscribe(request)
                .IsError(response => response.List == null)
                .OnError((i, response) => { SetError(Strings.SNoSearchResult); })
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    // Sorting on the lowercased title ignores case, so "b" and "B" titles sort
                    // together.
                    var list = response.List.Select(c => new FixedTruckModel(c))
                        .OrderBy(model => model.NameDisplay.ToLower())
                        .ToObservableCollection();

                    SetSuccess(list);
                });
        }
    }
}
