using Shared.Business.Api.Booking;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class VehicleTypeListViewModelJalbeTor : Components.Home.Confirm.VehicleTypeListViewModel
    {
        public VehicleTypeListViewModelJalbeTor() : base()
        {
        }
    }
}
