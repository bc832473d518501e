/*
 * Builds the fragment from markup, then passes the BookingFragmentParam to the view model read
 * from BindingContext; that read must follow InitializeComponent, which creates the content.
 */
using Shared.Business.Components.Home.Book;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentG7V4 : MainGrid
    {
        public BookingFragmentG7V4(BookingFragmentParam param)
        {
            InitializeComponent();
            BindingContext.CastObject<BookingFragmentG7V4ViewModel>().UpdateParam(param);
        }
    }
}
