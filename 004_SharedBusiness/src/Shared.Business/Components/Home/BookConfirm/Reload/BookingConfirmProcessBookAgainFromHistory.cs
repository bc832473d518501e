/*
 * Reuses a booking from trip history on the confirm screen. The pickup marker comes from the
 * stored booking. A valid destination switches the header to close and requests the price and
 * promotion code for booking a vehicle.
 */
using System;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Connect.Constant;

namespace Shared.Business.Components.Home.BookConfirm.Reload
{
  // Xử lý luồng Đặt lại xe: load dữ liệu từ lên-> Hiển thị
  //(click "Đặt lại" từ lịch sử chuyến)
  public class BookingConfirmProcessBookAgainFromHistory : BookingFragmentProcessNone
  {
    private BookingConfirmFragmentViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmFragmentViewModel>();

    public BookingConfirmProcessBookAgainFromHistory(BookingFragmentViewModel viewModel) : base(viewModel)
    {
    }

    public override void ShowSrcAddress()
    {
      ViewModel.InitCenterMarker(false);
      Property.SetFromAddressText(ActiveBooked.SrcAddress.GetDisplayAddress());
      // Unlike the back-from-view-car flow, the start marker is drawn through CenterMarker, not
      // MapManager.
      CenterMarker.DrawStartMarker(ActiveBooked.SrcAddress.Position);
    }

    /// <summary>
    /// Because this is async void, callers return before the price request finishes and cannot
    /// catch its exceptions.
    /// </summary>
    public override async void ShowDstAddress()
    {
      Property.ShowDstAddress(ActiveBooked.DstAddress, ActiveBooked, MapManager);
      if (ActiveBooked.IsValidDstAddress())
      {
        ViewModel.Header.SetCloseHeader();
        await BookingConfirmVm.RequestPriceAndSaleOffCode(PromotionActionType.BookVehicle, true);
      }
    }

    public override void MoveMapWhenSizeChanged()
    {
      CenterMarker.LockCameraIdled = true;
      // With a valid destination the camera is left alone here. The base camera move runs only
      // when there is no valid destination.
      if (!ActiveBooked.IsValidDstAddress())
      {
        base.MoveMapWhenSizeChanged();
      }
    }
  }
}
