
/*
 * Booking vehicle type list for this partner that adds nothing to its base.
 */
namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class VehicleTypeListViewModelJalbeTor : Components.Home.Confirm.VehicleTypeListViewModel
    {
        public VehicleTypeListViewModelJalbeTor() : base()
        {
        }
    }
}
