/*
 * Subclasses the home-confirm vehicle type list view model, adding no members of its own.
 */
using Shared.Business.Components.Common;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    public class VehicleTypeListViewModelGalteTix : Components.Home.Confirm.VehicleTypeListViewModel
    {
        /// <summary>
        /// The base parameterless constructor runs first; this body adds nothing.
        /// </summary>
        public VehicleTypeListViewModelGalteTix(){
          

        }
    }
}
