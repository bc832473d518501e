/*
 * Chooses the screens and processes that the shared booking flow shows for this partner: the
 * view-car TCP process, the route object, the booking and confirmation fragments, and the rating
 * screen. Both the booking and the confirmation steps open BookingConfirmFragmentGalteTix with the
 * given parameters.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Rating;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    public class NextFragmentGalteTix : NextFragment
    {
        public NextFragmentGalteTix(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        public override ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCar.ViewCarTcpProcessGalteTix(model);
        }

        public override void SetTaxiRoute(IPageViewModel pageViewModel)
        {
            // Replacing NextRoute here makes the route's driver-info step use this folder's
            // fragment.
            NextRoute = new NextRouteGalteTix(pageViewModel);
        }

        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingConfirmFragmentGalteTix(param));
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookingConfirmFragmentGalteTix(param));
        }

        public override void ShowBookingRating(Shared.Business.Components.Home.Rating.RatingParam param)
        {
            // The header is hidden before the rating grid from the WeldeMex components is shown.
            IPageViewModel.Header.SetHideHeader();
            IPageViewModel.ShowView(new Shared.Business.PartnerComponents.WeldeMex.Rating.RatingMainGrid(param));
        }
    }
}
