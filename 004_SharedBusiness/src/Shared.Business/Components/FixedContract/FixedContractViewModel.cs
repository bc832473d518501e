/*
 * Loads the fixed-car contracts for the active booking's route and shows them as a searchable list
 * whose entries can each place a phone call. The first display and every refresh both go through
 * GetFixedContract, which checks connectivity, builds a request from the session's active booking
 * and reports waiting, no-network, error or success to the base list. Each returned message
 * becomes a FixedContractModel, whose TextSearched string feeds the list search.
 */
using System;
using Shared.Business.Storage;
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource;
using Xamarin.Forms;

namespace Shared.Business.Components.FixedContract
{
    public class FixedContractViewModel : SearchWaitListViewViewModel<FixedContractModel>
    {
        public override async void OnCreateView()
        {
            // The waiting state is set only on first display; refreshes reuse the fetch without
            // it.
            SetWaiting();
            await GetFixedContract();
        }

        protected override async Task RefreshRequest()
        {
            await GetFixedContract();
        }

        private async Task GetFixedContract()
        {
            if (this.IsNetConnected() == false)
            {
                SetNotNetwork();
                return;
            }

            // The company key, landmark and route all come from the active booking, so one must be
            // set before this runs.
            var route = SessionStore.ActiveBooked.Route;
            var request = new FixedContractRequest
            {
                CompanyId = SessionStore.ActiveBooked.Company.CompanyKey,
                LandmarkId = SessionStore.ActiveBooked.GetLandmark().LandmarkId,
                FixedCarId = route.RouteId
            };
            
            // A null List is treated as an error and shows the no-result message, and
            // RefreshComplete is passed as the finish handler.
            await new Connect.Http.GetFixedContractController().OnSubscribe(request)
                .IsError(response => response.List == null)
                .OnError((i, response) => { SetError(Strings.SNoSearchResult); })
                .OnFinish(RefreshComplete)
                .OnComplete(response =>
                {
                    // Sorting is case-insensitive, so plates "b12" and "A34" come out as "A34",
                    // then "b12".
                    var list = response.List.Select(c => new FixedContractModel(c))
                        .OrderBy(model => model.VehiclePlate.ToLower()).ToObservableCollection();
                    SetSuccess(list);
                });
        }
    }

    public class FixedContractModel : Core.Interface.ITextSearched
    {
        public DelegateCommand CallingCommand
        {
            get;
            set;
        }

        public string VehiclePlate
        {
            get;
            set;
        }
        public string PhoneNumber
        {
            get;
            set;
        }
        
        private void OnCalling()
        {
            Utils.CallPhone(PhoneNumber);
        }

        public FixedContractModel(FixedCarMsg model)
        {
            VehiclePlate = model.VehiclePlate;
            PhoneNumber = model.PhoneNumber;
            CallingCommand = new DelegateCommand(OnCalling, 500L);
        }

        /// <summary>
        /// For phone "0901" and plate "AB-12" this gives "0901 ab-12", so a search can match either
        /// field.
        /// </summary>
        public string TextSearched => PhoneNumber.ToLower() + " " + VehiclePlate.ToLower();
    }
    
}
