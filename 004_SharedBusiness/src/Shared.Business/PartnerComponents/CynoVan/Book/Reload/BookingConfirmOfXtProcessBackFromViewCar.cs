/*
 * A reload process for when the booking-confirm screen is entered with the BackFromViewCar flag.
 * It redraws the source address text and start marker, and resets the destination label to the
 * select-address prompt. It refreshes the promotion and shows the no-car popup with its call
 * option.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.Utilities;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.CynoVan.Book.Reload
{
    public class BookingConfirmOfXtProcessBackFromViewCar : BookingFragmentProcessNone
    {
        /// <summary>
        /// Casts on every access. This assumes the view model is a BookingConfirmOfXtViewModel,
        /// which is the only type whose InitBookingFragmentNavigate creates this process.
        /// </summary>
        private BookingConfirmOfXtViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmOfXtViewModel>();

        public BookingConfirmOfXtProcessBackFromViewCar(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void SetContent()
        {
            base.SetContent();
            BookingConfirmVm.ConfirmBookingProperty.UpdatePromotion();
            BookingUtils.ShowNoCarPopupCallPhone(BookingConfirmVm.BookingPageViewModel);
        }

        public override void ShowSrcAddress()
        {
            Property.SetFromAddressText(UiUtils.GetDisplayAddress(ActiveBooked.SrcAddress));
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress.Position);
        }

        public override void ShowDstAddress()
        {
            Property.SetToAddressText(ActiveBooked.Resource.BookSelectAddressToBtn);
        }

        public override void MoveMapWhenSizeChanged()
        {
            // The camera-idle lock is set first. The base map move runs only when there is no
            // valid destination, so the map stays where it is once a destination is set.
            CenterMarker.LockCameraIdled = true;
            if (!ActiveBooked.IsValidDstAddress())
            {
                base.MoveMapWhenSizeChanged();
            }
        }
    }
}
