/*
 * Adapts the WeldeMex navigation helper for the Jalbetor2025 partner. Confirming a booking opens
 * the partner's own confirm view, and backing out of it clears the details chosen there before
 * returning.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.Jalbetor2025.Confirm;
using Shared.Business.Storage;
using Shared.Business.Utilities;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Book;

public class NextFragmentJalbeTor2025 : NextFragmentWeldeMex
{
    public NextFragmentJalbeTor2025(IPageViewModel pageViewModel) : base(pageViewModel)
    {
    }

    public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked, ConfirmFragmentParam param)
    {
        // Clears the other user, promotion, comment, both destination addresses and vehicle price
        // from the shared active booking, then goes back a page.
        activeBooked.ResetOtherUser();
        activeBooked.ResetPromotion();
        activeBooked.ResetComment();
        activeBooked.ResetDstAddress();
        activeBooked.ResetDstAddress2();
        activeBooked.ResetVehiclePrice();
        PageMap.Back();
        // Returning true reports the back press as handled.
        return true;
    }

    protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
    {
        // Each booking confirmation starts from a new, empty confirm parameter.
        ShowConfirmFragment(param, new ConfirmFragmentParam());
    }

    public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam, ConfirmFragmentParam param = null)
    {
        // Only the confirm parameter reaches the view.
        IPageViewModel.ShowView(new ConfirmFragmentJalbeTor2025(param));
    }
}
