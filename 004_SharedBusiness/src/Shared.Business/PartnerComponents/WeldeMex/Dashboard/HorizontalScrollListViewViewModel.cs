/*
 * Backs one horizontal row of highlight places. UpdateData loads the group's items, title,
 * see-more visibility and item sizes. A tapped item becomes the booking destination: the tap
 * checks the item's coordinates and the active booking's source and region, may replace the source
 * with the current position and reverse-geocode it, and refreshes the booking by location. It then
 * opens the booking page unless the route has no vehicle types.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Http;
using Shared.Connect.Http.Sync.Model;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class HorizontalScrollListViewViewModel : ListViewViewModel<DashboardHighLight>
    {
        public Command ItemTapCommand { get; set; }
        public LabelViewModel SeeMoreIcon { get; set; }
        private Shared.Connect.Http.Sync.Model.HighlightGroup _model;
        private int _maxDisplayItem;

        private string _groupName;
        public string GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName, value);
        }

        private int GroupId { get; set; }

        private double _itemSize;
        public double ItemSize
        {
            get => _itemSize;
            set => SetProperty(ref _itemSize, value);
        }

        private double _widthRequest;
        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }

        private readonly double _deviceWidth = Utils.DeviceWidth;
        
        public HorizontalScrollListViewViewModel()
        {
            // The parameter must be a DashboardHighLight; the cast fails for any other type.
            ItemTapCommand = new Command<object>(o => { HighLightTapItem((DashboardHighLight) o); });
            SeeMoreIcon = new LabelViewModel(SeeMoreExecute, 500);
        }

        private void SeeMoreExecute()
        {
            // Opens the full list for the group stored by the last UpdateData call.
            PageMap.Next(new HighLightLocationListPage(_model));
        }

        public void UpdateData(List<DashboardHighLight> list, HighlightGroup group, int maxDisplayItem)
        {
            _maxDisplayItem = maxDisplayItem;
            _model = group;
            // A null or empty list leaves the previous items, name and sizes unchanged, though the
            // group and limit are already stored.
            if(list == null || list.Empty())
            {
                return;
            }

            DataSet = list.ToObservableCollection();
            GroupName = group.GroupName;
            GroupId = group.GroupId;
            // See-more shows when the row holds at least the server's limit. With a limit of 5,
            // five items show it and four hide it.
            if(DataSet.Count >= _maxDisplayItem)
            {
                SeeMoreIcon.IsVisible = true;
            }
            else
            {
                SeeMoreIcon.IsVisible = false;
            }

            // Sizes follow the device width: at 360, WidthRequest is 144 and ItemSize is 214.
            ItemSize = _deviceWidth / 2.5 + 70;
            WidthRequest = _deviceWidth / 2.5;
        }

        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            var activeBooked = SessionStore.ActiveBooked;
            // A place at the coordinate origin has no usable location, so it is refused with a
            // toast before the booking is touched.
            if(Utils.IsOrigin(itemData.Lat, itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation);
                return;
            }
            
            if(activeBooked.SrcAddress == null || activeBooked.ActiveRegion == null)
            {
                UnitDialog.Get()
                    .SetMessage(Strings.RouteTripNoAddressAndRegion)
                    .ShowAsync();
                return;
            }

            // The place becomes the destination, and a blank address falls back to the place name.
            activeBooked.DstAddress = new BaAddress
            {
                Name = itemData.Name,
                Lat = itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name
            };

            // Unless SessionStore.IsOrigin() is true, the source is replaced by the current
            // position. The earlier source check still has to pass first.
            if(!SessionStore.IsOrigin())
            {
                await UpdateSrcLocationAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }
            
            activeBooked.UpdateFullByLocation(activeBooked.SrcAddress.Lat, activeBooked.SrcAddress.Lng, default);
            // A null Route yields false and goes on to the booking page; only an existing route
            // with no vehicle types stops here.
            if(activeBooked.Route?.VehicleTypes.Empty() ?? false)
            {
                UnitDialog.Get()
                    .SetMessage(Strings.RouteTripNoVehiclePlate)
                    .ShowAsync();
                return;
            }
            PageMap.NextHomeBookingPage();
        }

        private async Task UpdateSrcLocationAddress(double lat, double lng)
        {
            ActiveBookedStore activeBooked = SessionStore.ActiveBooked;
            activeBooked.SrcAddress = new BaAddress
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };
            
            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest
                {
                    Lat = activeBooked.SrcAddress.Lat,
                    Lng = activeBooked.SrcAddress.Lng,
                })
                .OnError((i, serialize) =>
                {
                    // On a failed lookup the source keeps its coordinates and gets the no-address
                    // text.
                    activeBooked.SrcAddress.FormattedAddress = Strings.NoAddress;
                })
                .OnComplete(response =>
                {
                    activeBooked.SrcAddress.FormattedAddress = UiUtils.GetAddress(response);
                });
        }
    }
}
