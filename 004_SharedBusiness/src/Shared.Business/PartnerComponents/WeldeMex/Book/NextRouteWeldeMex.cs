/*
 * Route for the WeldeMex fragment that keeps the base NextRoute navigation but opens
 * DriverInfoFragmentJalbeTor for driver info.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.WeldeMex.Book.ViewCar;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class NextRouteJalbeTor : NextRoute
    {
        public NextRouteJalbeTor(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        public override void ShowViewCarDriverInfoFragment()
        {
            IPageViewModel.ShowView(new DriverInfoFragmentJalbeTor());
        }
    }
}
