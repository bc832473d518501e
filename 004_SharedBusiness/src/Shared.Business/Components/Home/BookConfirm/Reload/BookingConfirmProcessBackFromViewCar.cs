/*
 * Rebuilds the booking-confirm map after returning from the car view, using the stored active
 * booking. SetContent runs the base content and shows the second destination. It then refreshes
 * the promotion and may show the no-car call popup. Source and destination are drawn from the
 * booking. Route lines and the active vehicle are refreshed only for a valid destination. Resizing
 * fits the camera to all route parts.
 */
using FFImageLoading.Extensions;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Business.Utilities;
using Xamarin.Essentials;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Constant;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.BookConfirm.Reload
{
  public class BookingConfirmProcessBackFromViewCar : BookingFragmentProcessNone
  {
    /// <summary>
    /// Each member reaches confirm-specific properties through this cast of the shared base
    /// ViewModel.
    /// </summary>
    private BookingConfirmFragmentViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmFragmentViewModel>();

    public BookingConfirmProcessBackFromViewCar(BookingFragmentViewModel viewModel) : base(viewModel)
    {
    }

    public override void SetContent()
    {
      // The base content is set first, before the second destination and promotion are applied on
      // top of it.
      base.SetContent();
      Property.ShowDstAddress2(ActiveBooked.DstAddress2, ActiveBooked.DstAddress, MapManager);
      BookingConfirmVm.ConfirmBookingProperty.UpdatePromotion();

      // Kiểm tra hiển thị cuộc gọi thu hồi
      BookingUtils.ShowNoCarPopupCallPhone(BookingConfirmVm.BookingPageViewModel);
    }

    public override void ShowSrcAddress()
    {
      ViewModel.InitCenterMarker(false);
      Property.SetFromAddressText(ActiveBooked.SrcAddress.GetDisplayAddress());
      MapManager.DrawStartMarker(ActiveBooked.SrcAddress.Position);
    }

    public override void ShowDstAddress()
    {
      Property.ShowDstAddress(ActiveBooked.DstAddress, ActiveBooked, MapManager);

      // When the destination is not valid, the address is still shown, but the header, lines and
      // vehicle stay as they are.
      if (ActiveBooked.IsValidDstAddress())
      {
        ViewModel.Header.SetCloseHeader();
        // Clearing first keeps lines from an earlier route off the map. The second polyline is
        // passed as null when the booking has no second destination.
        MapManager.ClearPolyline();
        MapManager.AddPolyline(ActiveBooked.DstAddress.Polyline);
        MapManager.AddPolyline(ActiveBooked.DstAddress2?.Polyline);
        BookingConfirmVm.ConfirmBookingProperty.UpdateActiveVehicle();
      }
    }

    public override void MoveMapWhenSizeChanged()
    {
      // This flag is set at once, before the queued zoom runs on the main thread.
      CenterMarker.LockCameraIdled = true;
      MainThread.BeginInvokeOnMainThread(() =>
      {
        // The zoom fits the pickup, the first destination's route and, if present, the second
        // destination's route.
        MapManager.ZoomBoundPolylineV2(ActiveBooked.SrcAddress, ActiveBooked.DstAddress.Polyline, ActiveBooked.DstAddress, ActiveBooked.DstAddress2?.Polyline, ActiveBooked.DstAddress2);
      });
    }
  }
}
