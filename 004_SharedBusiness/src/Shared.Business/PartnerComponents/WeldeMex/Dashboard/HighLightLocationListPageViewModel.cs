/*
 * Shows a paged list of highlight locations for one highlight group and, when an item is tapped,
 * makes it the booking destination and opens the booking page. UpdateParam has to run first,
 * because it builds the request object that refresh, load-more and page-size calls all read, sets
 * the item sizes, and loads page one. Each load checks the network, calls the highlight
 * controller, and sends page one to SetSuccess and later pages to LoadMoreSuccess. Tapping reads
 * and changes the shared SessionStore.ActiveBooked, reverse geocoding its source address when
 * needed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Dashboard;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class HighLightLocationListPageViewModel : WaitListViewViewModel<DashboardHighLight>
    {
        /// <summary>
        /// Created only in UpdateParam; RefreshRequest, LoadMoreItemsRequest and GetPageSize all
        /// read it, so it must exist before they run.
        /// </summary>
        private HighlightLocationRequest _request;

        private double _itemSize;

        private double _widthRequest;

        public DelegateCommand<DashboardHighLight> ToBookingCommand { get; set; }

        public double ItemSize
        {
            get { return _itemSize; }
            set { SetProperty(ref _itemSize, value); }
        }

        public double WidthRequest
        {
            get { return _widthRequest; }
            set { SetProperty(ref _widthRequest, value); }
        }
        
        public HighLightLocationListPageViewModel()
        {
            ToBookingCommand = new DelegateCommand<DashboardHighLight>(ToBookingExecute, 500);
        }
        
        private void ToBookingExecute(DashboardHighLight obj)
        {
            HighLightTapItem(obj);
        }
        
        /// Request refresh data
        protected override Task RefreshRequest()
        {
            // Going back to page 1 makes the completion handler replace the list through
            // SetSuccess instead of appending.
            _request.PageNumber = 1;
            return GetHighlightLocationList();
        }

        /// Request load more data
        protected override Task LoadMoreItemsRequest(object obj)
        {
            // The page is advanced before the call, so after page 1 this asks for page 2 and the
            // completion handler appends the result.
            _request.PageNumber++;
            return GetHighlightLocationList();
        }

        /// get item count each load
        protected override int GetPageSize()
        {
            return _request.PageSize;
        }

        /// call api
        private async Task GetHighlightLocationList()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            await new GetHighlightLocationController().OnSubscribe(_request).OnError((i, response) =>
            {
                SetError(Strings.ErrorAlert);
            }).IsNoResult((result) =>
            {
                // An empty response counts as no result only on page one; an empty later page
                // still reaches the completion handler and appends nothing.
                return result.Data.HighlightAddressList.Count == 0 && _request.PageNumber == 1;
            }).OnNoResult((result) =>
            {
                SetNoResult("");
                WaitState = WaitViewState.NoData;
            }).OnFinish(LoadMoreAndRefreshComplete).OnComplete((data) =>
            {
                // The null-conditionals give a null list when data or its address list is missing,
                // and SetAvailableItem then gets a null count.
                var list = data?.HighlightAddressList?.Select(c=> DashboardHighLight.Map(c)).ToObservableCollection();
                
                //Success
                if (_request.PageNumber == 1)
                {
                    SetSuccess(list);
                }
                else
                {
                    LoadMoreSuccess(list);
                }

                SetAvailableItem(list?.Count);
            });
        }

        public async void UpdateParam(HighlightGroup group)
        {
            // Page size is fixed at 5; CompanyId falls back to 0 when the session has no
            // companies.
            _request = new HighlightLocationRequest
            {
                PageNumber = 1,
                PageSize = 5,
                GroupId = group.GroupId,
                CompanyId = SessionStore.Current.Companies.FirstOrDefault()?.CompanyKey ?? 0,
            };

            Title = group.GroupName;
            // Two columns sharing 24 units of margin: a device width of 400 gives a width of 188
            // and an item size of 258, which is 70 more than the width.
            ItemSize = (Utils.DeviceWidth - 24)/ 2 + 70;
            WidthRequest = (Utils.DeviceWidth - 24) / 2;
           
            await GetHighlightLocationList();
        }
        
        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            var activeBooked = SessionStore.ActiveBooked;

            // An item at the origin coordinates has no usable location, so only a toast is shown
            // and the booking is left unchanged.
            if (Utils.IsOrigin(itemData.Lat, itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation);
                return;
            }

            // A source address and an active region are both required before a destination is set.
            if (activeBooked.SrcAddress == null || activeBooked.ActiveRegion == null)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoAddressAndRegion).ShowAsync();
                return;
            }
            
            // The formatted address falls back to the item name when the address is blank.
            activeBooked.DstAddress = new BaAddress()
            {  
                Name = itemData.Name,
                Lat= itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name
            };

            // When the session position is not the origin, the source is replaced by the current
            // position and geocoded before the route update below.
            if (SessionStore.IsOrigin() == false)
            {
                await UpdateSrcLocationAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }

            // If the resulting route has no vehicle types, a dialog is shown and navigation is
            // skipped; a null route goes on to the booking page.
            activeBooked.UpdateFullByLocation(activeBooked.SrcAddress.Lat,activeBooked.SrcAddress.Lng);
            if (activeBooked.Route?.VehicleTypes.Empty() == true)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoVehiclePlate).ShowAsync();
                return;
            }

            PageMap.NextHomeBookingPage();
        }

        private async Task UpdateSrcLocationAddress(double lat,double lng)
        {
            var activeBooked = SessionStore.ActiveBooked;

            // Coordinates are stored with Float() applied, and the geocoding request reads them
            // back from this new address.
            activeBooked.SrcAddress = new BaAddress()
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };
            
            await new GetAddressController().OnSubscribe(new BaGeocodingRequest()
            {
                Lat = activeBooked.SrcAddress.Lat,
                Lng = activeBooked.SrcAddress.Lng
            }).OnError((i, serialize) =>
            {
                // On a failed lookup the source keeps its coordinates but gets the no-address
                // text.
                activeBooked.SrcAddress.FormattedAddress = Strings.NoAddress;
            }).OnComplete((response) =>
            {
                activeBooked.SrcAddress.FormattedAddress = UiUtils.GetAddress(response);
            });

        }

    }
}
