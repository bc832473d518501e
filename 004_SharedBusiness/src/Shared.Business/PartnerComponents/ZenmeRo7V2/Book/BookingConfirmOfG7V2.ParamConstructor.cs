/*
 * Constructs the booking screen from a BookingFragmentParam and passes the param to the view
 * model.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Connect.Http;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmOfG7V2 : MainGrid
    {
        public BookingConfirmOfG7V2(BookingFragmentParam param)
        {
            // This must run first, since it creates the BookingConfirmOfG7V2ViewModel that the
            // next line reads from BindingContext.
            InitializeComponent();

            var model = this.BindingContext.CastObject<BookingConfirmOfG7V2ViewModel>();
            model.UpdateParam(param);
        }
    }
}
