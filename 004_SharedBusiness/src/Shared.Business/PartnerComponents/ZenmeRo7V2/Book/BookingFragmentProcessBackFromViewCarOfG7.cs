/*
 * Decides how the G7V2 booking confirm view behaves when it is re-entered in the back-from-car
 * state or the book-again-from-history state; InitBookingFragmentNavigate picks this class for
 * both. It keeps the base None behaviour and adds a promotion refresh and a no-car check after
 * content setup. The source label shows the stored source address, while the destination label
 * always shows the select-destination prompt. Map resizes only set the center marker's camera-idle
 * lock and do not re-centre the map.
 */
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Business.Models;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Core.Binary;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    /// <summary>
    /// Tình trạng khi thựuc hiện đặt xe xong, thực hiện back lại view này từ view đặt xe thành công
    /// </summary>
    public partial class BookingConfirmOfG7V2ViewModel
    {
        public class BookingConfirmOfG7V2ProcessBackFromViewCar : BookingFragmentProcessNone
        {
            private BookingConfirmOfG7V2ViewModel BookingConfirmVm => ViewModel.CastObject<BookingConfirmOfG7V2ViewModel>();

            public BookingConfirmOfG7V2ProcessBackFromViewCar(BookingConfirmOfG7V2ViewModel viewModel) : base(viewModel)
            {
            }

            public override void SetContent()
            {
                base.SetContent();
                // Runs after the base content setup, so the promotion view reflects the booking
                // state that the base step has just applied.
                BookingConfirmVm.ConfirmBookingProperty.UpdatePromotion();
                BookingUtils.ShowNoCarPopupCallPhone(BookingConfirmVm.BookingPageViewModel);
            }

            public override void ShowSrcAddress()
            {
                Property.SetFromAddressText(ActiveBooked.SrcAddress.GetDisplayAddress());
            }

            public override void ShowDstAddress()
            {
                // Shows the select-destination button text from the booking's resources whether or
                // not a destination is stored.
                Property.SetToAddressText(ActiveBooked.Resource.BookSelectAddressToBtn);
            }

            public override void MoveMapWhenSizeChanged()
            {
                // Does not move the camera on resize; it only sets the center marker's camera-idle
                // lock.
                CenterMarker.LockCameraIdled = true;
            }
        }
    }
}
