/*
 * Route for this partner that only swaps the view-car driver info step to
 * DriverInfoFragmentGalteTix, leaving every other step to the base NextRoute.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using RatingParam = Shared.Business.Components.Home.Rating.RatingParam;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    public class NextRouteGalteTix : NextRoute
    {
        public NextRouteGalteTix(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        public override void ShowViewCarDriverInfoFragment()
        {
            IPageViewModel.ShowView(new ViewCar.DriverInfoFragmentGalteTix());
        }
    }
}
