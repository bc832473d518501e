/*
 * Confirm-screen start-loaded flow that adds a price and promotion request after the base resize
 * handling whenever the active booking has a valid destination.
 */
using System;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Main;
using Shared.Connect.Constant;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.BookConfirm.Reload
{
  public class BookingConfirmProcessStartLoaded : BookingFragmentProcessStartLoaded
  {
    private BookingConfirmFragmentViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmFragmentViewModel>();

    public BookingConfirmProcessStartLoaded(BookingFragmentViewModel viewModel) : base(viewModel)
    {
    }

    public override async void MoveMapWhenSizeChanged()
    {
      // The base camera move runs first. Because the method is async void, the price request that
      // follows finishes after the caller has returned.
      base.MoveMapWhenSizeChanged();
      if (ActiveBooked.IsValidDstAddress())
      {
        ViewModel.Header.SetCloseHeader();
        await BookingConfirmVm.RequestPriceAndSaleOffCode(PromotionActionType.BookVehicle, true);
      }
    }
  }
}
