/*
 * Extends the NextFragmentOfG7V3 flow and replaces only its booking-confirmation step, which opens
 * BookingFragmentSyveTo; all other steps come from the base class.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.SyveToV2
{
    public class NextFragmentOfSyveToV2 : Shared.Business.PartnerComponents.RalreRio.NextFragmentOfG7V3
    {
        public NextFragmentOfSyveToV2(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            // The header icon is switched off before the view is shown, so the booking screen
            // opens without it.
            IPageViewModel.Header.IsVisibleIcon = false; 
            IPageViewModel.ShowView(new Shared.Business.PartnerComponents.SyveToV2.Booking.BookingFragmentSyveTo(param));
        }
    }
}
