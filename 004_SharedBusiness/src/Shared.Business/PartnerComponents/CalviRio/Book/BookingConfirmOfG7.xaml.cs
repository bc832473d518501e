/*
 * Confirmation view built on MainGrid that loads its compiled XAML and then gives the booking
 * parameter from its constructor to the view model held in its binding context.
 */
using Shared.Core.Resources;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Syncfusion.XForms.Border;

namespace Shared.Business.PartnerComponents.CalviRio.Book{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmOfG7 : MainGrid
    {
        public BookingConfirmOfG7(BookingFragmentParam param)
        {
            InitializeComponent ();
            // Runs after InitializeComponent, so the view model is read only once the XAML content
            // has been built.
            BindingContext.CastObject<BookingConfirmOfG7ViewModel>().UpdateParam(param);
        }
    }
}
