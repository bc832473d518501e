using Shared.Business.Components.Home.Confirm;
using Shared.Business.Utilities;
using Xamarin.Forms;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Storage;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2ViewModel
    {
        /// <summary>
        /// Logic xử lý lúc màn hình đang ở trạng thái chưa chọn tương tác được (busy, đang bắt dữ liệu lúc load bản đồ)
        /// </summary>
        private class BookingFragmentProcessStartLoadedG7V2 : BookingFragmentProcessStartLoaded
        {
            public BookingFragmentProcessStartLoadedG7V2(BookingConfirmOfG7V2ViewModel viewModel) : base(viewModel)
            {
            }
        }
    }
}
