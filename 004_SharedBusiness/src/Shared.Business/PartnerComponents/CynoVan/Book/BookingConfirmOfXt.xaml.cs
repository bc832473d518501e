/*
 * Booking-confirmation grid that loads its compiled markup, then passes the given booking
 * parameters to the view model held in its BindingContext.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CynoVan.Book
{
    using Resources = Shared.Business.Resources;
    using Shared.Core.Extender;
    using Shared.Core.Resources;
    using Shared.Business.Form;
    using Shared.Business.Components.Home.Book;
    using Shared.Business.Components.Home.Main;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmOfXt : MainGrid
    {
        public BookingConfirmOfXt(BookingFragmentParam param)
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the BindingContext is read only once the
            // markup has loaded.
            this.BindingContext.CastObject<BookingConfirmOfXtViewModel>().UpdateParam(param);
        }
    }
}
