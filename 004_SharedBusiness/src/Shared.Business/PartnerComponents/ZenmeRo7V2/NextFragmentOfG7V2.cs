/*
 * Decides which view a page view model shows at each booking step. The base class's
 * booking-confirm and confirm views are replaced with the V2 and V3 versions, and the header icon
 * is toggled at each step.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.CalviRio.Book;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.PartnerComponents.ZenmeRo7V2.Book;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2
{
    public class NextFragmentOfG7V2 : NextFragmentOfG7
    {
        public NextFragmentOfG7V2(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            // The header icon is hidden before the booking confirm view is shown. It stays hidden
            // until ShowConfirmFragment turns it back on.
            IPageViewModel.Header.IsVisibleIcon = false;
            IPageViewModel.ShowView(new BookingConfirmOfG7V2(param));
        }

        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {
            // Turns the header icon back on, undoing the hide done for the booking confirm step;
            // param may be null.
            IPageViewModel.Header.IsVisibleIcon = true;
            IPageViewModel.ShowView(new ConfirmFragmentG7V3(param));
        }
    }
}
