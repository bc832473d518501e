/*
 * Loads the active company's work-type highlighted addresses page by page and shows them as a
 * searchable, tappable list. Opening the view, refresh, load-more and retry each set the page
 * number on one shared Request and then call GetDetail, whose callbacks set the list state.
 * Results for page 1 replace the list, and later pages are added to it. Tapping an item builds an
 * address, leaves the page and passes the address to the caller's HandleAddress callback, so Param
 * must be set first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Util;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public class HighLightAddressViewModel : SearchWaitListViewViewModel<HighLightAddressItemModel>
    {
        public HighLightAddressViewModel()
        {
            // The request is built once and reused, and only PageNumber changes after this. It
            // reads the active booking's company key, so a booking must exist when this object is
            // created.
            Request = new GetHighLightAddressByTypeRequest
            {
                CompanyId = SessionStore.ActiveBooked.Company.CompanyKey,
                AddressType = HighLightAddressTypeEnum.WORK,
                PageSize = base.GetPageSize()
            };
        }

        public SearchAddressPageParams Param { private get; set; }

        GetHighLightAddressByTypeRequest Request;

        public void UpdateParam(SearchAddressPageParams pageParams)
        {
            Param = pageParams;
        }

        public override async void OnCreateView()
        {
            base.SetWaiting();
            await GetDetail();
        }

        protected override async Task RefreshRequest()
        {
            // Going back to page 1 makes ServiceSuccess clear the old rows before it adds new
            // ones.
            Request.PageNumber = 1;
            await GetDetail();
        }

        protected override async Task LoadMoreItemsRequest(object obj)
        {
            // Each load-more asks for the next page, for example page 1 and then page 2.
            Request.PageNumber++;
            await GetDetail();
        }

        protected override async void RetryErrorExecute()
        {
            this.WaitState = Core.Widget.WaitViewState.INFO;
            await RefreshRequest();
        }

        private Task GetDetail()
        {
            // The response counts as empty when it or its Data is null, or when the address list
            // is empty.
            return ApiXamarin.GetHighLightAddressByType(Request)
                            .RequestOnEndedIntercept(ServiceEnded)
                            .RequestOnCheckEmpty(r => r?.Data?.HighlightAddressList.Empty() ?? true)
                            .RequestOnCheckError(ServiceError)
                            .RequestOnSuccessIntercept(ServiceSuccess)
                            .RunAndGetResponse();
        }

        private void ServiceSuccess(GetHighLightAddressByTypeResponse response)
        {
            this.SetAvailableItem(response.HighlightAddressList.Count);

            // Only page 1 clears both collections, and later pages add to what is already there.
            if (Request.PageNumber == 1)
            {
                DataSource?.Clear();
                DataSet?.Clear();
            }

            var dataSource = this.DataSource ?? new ObservableCollection<HighLightAddressItemModel>();
            foreach (var item in response.HighlightAddressList)
            {
                dataSource.Add(new HighLightAddressItemModel
                {
                    Model = item
                });
            }

            this.SetSuccess(dataSource);
        }

        private void ServiceEnded(HttpResponse<GetHighLightAddressByTypeResponse> r)
        {
            // The no-result state is shown only for the first page, so an empty later page leaves
            // the loaded rows in place.
            if (Request.PageNumber == 1)
                this.SetNoResult("");
        }

        private void ServiceError(ErrorCode i, HttpResponse<GetHighLightAddressByTypeResponse> response)
        {
            // A failed later page also keeps the rows that are already shown.
            if (Request.PageNumber == 1)
                this.SetError(Strings.ErrorViewDescription);
        }

        public override async void ItemTappedExecute(HighLightAddressItemModel t)
        {
            var address = new BaAddress()
            {
                FormattedAddress = t.Model.Address,
                Name = t.Model.Name,
                Lat = t.Model.Lat.Float(),
                Lng = t.Model.Lng.Float()
            };
            // The previous page is removed before going back, and then the address is passed on,
            // which throws if Param was never set.
            PageUtils.RemovePreviousPage();
            await PageMap.GoBack();
            Param.HandleAddress.Invoke(address, "");
        }
    }
}
