/*
 * Decides which view the booking page shows for this partner: the booking-confirm screen or the
 * standard ConfirmFragment. ShowBookingFragment goes straight to confirmation when the active
 * booking already has a valid destination. The header icon is hidden on the booking-confirm screen
 * and shown on ConfirmFragment. Going back from confirmation clears the other user, comment, both
 * destinations and vehicle price, then reopens the booking screen with BackFormConfirm.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;

namespace Shared.Business.PartnerComponents.CynoVan.Book
{
    public class NextFragmentOfXt : NextFragment
    {
        public NextFragmentOfXt(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            IPageViewModel.Header.IsVisibleIcon = false;
            IPageViewModel.ShowView(new BookingConfirmOfXt(param));
        }

        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            if (SessionStore.ActiveBooked.IsValidDstAddress())
            {
                ShowConfirmFragment();
                return;
            }

            ShowBookingConfirmFragment(param);
        }

        public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam,
            ConfirmFragmentParam param = null)
        {
            // A confirm param means the booking is ready for ConfirmFragment. Without one, the
            // booking-confirm screen is shown with the booking param instead.
            if (param != null)
            {
                ShowConfirmFragment(param);
                return;
            }

            ShowBookingConfirmFragment(bookingFragmentParam);
        }

        public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
        {
            IPageViewModel.Header.IsVisibleIcon = true;
            IPageViewModel.ShowView(new ConfirmFragment(param));
        }

        public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param)
        {
            activeBooked.ResetOtherUser();
            activeBooked.ResetComment();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetVehiclePrice();
            ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BackFormConfirm));
            // Returning true reports that the back press has been handled.
            return true;
        }
    }
}
