/*
 * Chooses which booking-flow view the page shows and what session booking data is cleared on the
 * way back. Each navigation call ends in one of two views: the booking-confirm view, with the
 * header icon hidden, or the confirm view, with the icon shown. Booking requests reach the confirm
 * view when rebooking from history or when the active booking already has a valid destination.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;

namespace Shared.Business.PartnerComponents.CalviRio.Book
{
  public class NextFragmentOfG7 : NextFragment
  {
    public NextFragmentOfG7(IPageViewModel pageViewModel) : base(pageViewModel) { }

    protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
    {
      this.IPageViewModel.Header.IsVisibleIcon = false;
      this.IPageViewModel.ShowView(new BookingConfirmOfG7(param));
    }

    public override void ShowBookingFragment(BookingFragmentParam param)
    {
      // Both the history-rebook branch and the valid-destination branch call the parameterless
      // overload, which passes null into the confirm view.
      if (param.State == Storage.Constant.BookingFragmentByTrip.BookAgainFromHistory)
      {
        ShowConfirmFragment();
      }
      else if (SessionStore.ActiveBooked.IsValidDstAddress())
      {
        ShowConfirmFragment();
      }
      else
      {
        ShowBookingConfirmFragment(param);
      }
    }

    public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
    {
      // A null confirm param falls back to the booking-confirm view, built from the booking param.
      if (param != null)
      {
        ShowConfirmFragment(param);
      }
      else
      {
        ShowBookingConfirmFragment(bookingFragmentParam);
      }
    }

    public override void ShowConfirmFragment(ConfirmFragmentParam param = null)
    {
      this.IPageViewModel.Header.IsVisibleIcon = true;
      this.IPageViewModel.ShowView(new ConfirmFragment(param));
    }

    public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param)
    {
      // The resets run before rerouting, so ShowBookingFragment tests the cleared booking rather
      // than the stale destination. Returning true reports the back press as handled.
      activeBooked.ResetOtherUser();
      activeBooked.ResetComment();
      activeBooked.ResetDstAddress();
      activeBooked.ResetDstAddress2();
      activeBooked.ResetVehiclePrice();
      activeBooked.ResetPromotion();
      ShowBookingFragment(new BookingFragmentParam(Storage.Constant.BookingFragmentByTrip.BackFormConfirm));
      return true;
    }
  }
}
