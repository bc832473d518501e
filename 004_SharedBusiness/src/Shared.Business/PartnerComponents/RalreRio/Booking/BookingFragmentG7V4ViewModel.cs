/*
 * Holds the vehicle types the booking strip binds to and refills them from
 * ActiveBooked.GetVehiclesInRoute, wrapping each VehicleType in a VehicleTypeModel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Storage.Bo;
using Shared.Core.Resources;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public partial class BookingFragmentG7V4ViewModel
    {
        public int NoRowsServiceType => 3;

        public ObservableCollection<VehicleTypeModel> DataSetService { get; } = new ObservableCollection<VehicleTypeModel>();

        public string ConfirmBookingMsg => Strings.SearchAddAddress;

        public Task FavoriteAddressAsync()
        {
            SelfProperty.FavoriteLocationCommand?.Execute(null);
            return Task.CompletedTask;
        }

        public async Task LoadDataSetServiceAsync()
        {
            // The lookup runs on a worker thread and a null result becomes an empty list, so the
            // strip is simply cleared; the collection edits below happen only after the await.
            var vehicles = await Task.Run(() => ActiveBooked.GetVehiclesInRoute() ?? new List<VehicleType>());
            // Clearing first makes repeated loads replace the list instead of appending to it.
            DataSetService.Clear();
            foreach (var vehicle in vehicles)
            {
                DataSetService.Add(new VehicleTypeModel(vehicle));
            }
        }
    }
}
