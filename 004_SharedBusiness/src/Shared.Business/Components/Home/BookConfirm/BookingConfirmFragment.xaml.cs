/*
 * Loads the compiled XAML layout and then passes the constructor's parameter to the binding
 * context through UpdateParam, after casting that context to BookingFragmentViewModel, so the
 * context must be of that type once InitializeComponent has run.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.BookConfirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragment : MainGrid
    {
        public BookingConfirmFragment(BookingFragmentParam param)
        {
            InitializeComponent();
            BindingContext.CastObject<BookingFragmentViewModel>().UpdateParam(param);
        }
    }
}
