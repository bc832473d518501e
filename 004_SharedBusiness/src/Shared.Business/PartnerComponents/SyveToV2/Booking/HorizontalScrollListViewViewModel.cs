/*
 * Backs a horizontal strip of highlight items with a "see more" link, and turns a tapped item into
 * a booking destination. UpdateData fills DataSet, the group name and id, the item sizes and the
 * link's visibility, and keeps the group for the "see more" page. A tap checks that the item has a
 * location and that the session's active booking has a source address and region. It then sets the
 * destination, may replace the source with the current position and reverse-geocode it, and
 * refreshes the booking from the source coordinates. Last, it opens the booking fragment or the
 * home booking page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using BaAddressSerialize = Shared.Connect.Http.BaAddressSerialize;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    public class HorizontalScrollListViewViewModel : ListViewViewModel<DashboardHighLight>
    {
        public Command ItemTapCommand { get; set; }
        public LabelViewModel SeeMoreIcon { get; set; }

        protected NextFragment NextFragment { get; set; }

        /// <summary>
        /// Group from the last UpdateData call, passed to the "see more" page; it stays null until
        /// UpdateData runs.
        /// </summary>
        private Connect.Http.Sync.Model.HighlightGroup _model;
        private int _maxDisplayItem;
        private string _groupName;

        public string GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName, value);
        }
        
        private int GroupId { get; set; }
        
        private double _widthRequest;
        private double _itemSize;

        public double ItemSize
        {
            get => this._itemSize;
            set => this.SetProperty(ref _itemSize, value);
        }

        public double WidthRequest
        {
            get => this._widthRequest;
            set => this.SetProperty(ref _widthRequest, value);
        }

        /// <summary>
        /// Read once when the view model is built, so later width changes do not resize items.
        /// </summary>
        private readonly double _deviceWidth = Utils.DeviceWidth;

        public HorizontalScrollListViewViewModel()
        {
            ItemTapCommand = new Command(o => { HighLightTapItem((DashboardHighLight) o); });

            SeeMoreIcon = new LabelViewModel(SeeMoreExecute, 500);
        }

        private void SeeMoreExecute()
        {
            PageMap.Next(new PartnerComponents.WeldeMex.Dashboard.HighLightLocationListPage(_model));
        }

        public void UpdateData(List<DashboardHighLight> list, Connect.Http.Sync.Model.HighlightGroup group, int maxDisplayItem, NextFragment nextFragment = null)
        {
            _maxDisplayItem = maxDisplayItem;
            _model = group;
            // The group and limit are stored even for an empty list, while DataSet, name and sizes
            // keep their earlier values.
            if (list == null || list.Empty())
            {
                return;
            }

            DataSet = list.ToObservableCollection();
            GroupName = group.GroupName;
            GroupId = group.GroupId;

            // With a limit of 5, five or more items show the link and four hide it.
            if (DataSet.Count >= _maxDisplayItem)
            {
                SeeMoreIcon.IsVisible = true;
            }
            else
            {
                SeeMoreIcon.IsVisible = false;
            }

            // For a width of 360, WidthRequest is 144 and ItemSize is 214.
            ItemSize = _deviceWidth / 2.5 + 70;
            WidthRequest = _deviceWidth / 2.5;

            // A null argument keeps any fragment set by an earlier call.
            if (nextFragment != null)
            {
                NextFragment = nextFragment;
            }
        }

        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        protected async void HighLightTapItem(DashboardHighLight itemData)
        {
            if (itemData.Lat.IsOrigin(itemData.Lng))
            {
                Toast.Show(Strings.HighLightNoLocation);
                return;
            }

            // Both the source address and the region must be set before a destination is chosen.
            if (ActiveBooked.SrcAddress == null || ActiveBooked.ActiveRegion == null)
            {
                UnitDialog.Get()
                    .SetMessage(Shared.Core.Resources.Strings.RouteTripNoAddressAndRegion)
                    .ShowAsync();
                return;
            }

            // When the item has a blank address, its name is used as the formatted address.
            ActiveBooked.DstAddress = new BaAddress
            {
                Name = itemData.Name,
                Lat = itemData.Lat,
                Lng = itemData.Lng,
                FormattedAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name,
            };

            // When the session's current position is not at the origin, the source becomes that
            // position, and this is awaited before the booking refresh below.
            if (!SessionStore.IsOrigin())
            {
                await UpdateSrcLocationAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }

            ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat,
                ActiveBooked.SrcAddress.Lng);

            // A null Route skips this check and carries on to navigation.
            if (ActiveBooked.Route?.VehicleTypes.Empty() == true)
            {
                UnitDialog.Get().SetMessage(Strings.RouteTripNoVehiclePlate).ShowAsync();
                return;
            }

            if (NextFragment != null)
            {
                NextFragment.ShowBookingFragment(new BookingFragmentParam(Storage.Constant.BookingFragmentByTrip.BookAgainFromHistory));
            }
            else
            {
                PageMap.NextHomeBookingPage();
            }
        }

        /// <summary>
        /// Replaces the source with a coordinate-only address, then reverse-geocodes it, setting
        /// FormattedAddress from the response or to the "no address" string on error.
        /// </summary>
        private async Task UpdateSrcLocationAddress(double lat, double lng)
        {
            ActiveBookedStore book = SessionStore.ActiveBooked;

            book.SrcAddress = new BaAddress
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };

            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest
                {
                    Lat = book.SrcAddress.Lat,
                    Lng = book.SrcAddress.Lng
                })
                .OnError((i, serialize) => { book.SrcAddress.FormattedAddress = Strings.NoAddress; })
                .OnComplete(response => { book.SrcAddress.FormattedAddress = UiUtils.GetAddress(response); });
        }
    }
}
