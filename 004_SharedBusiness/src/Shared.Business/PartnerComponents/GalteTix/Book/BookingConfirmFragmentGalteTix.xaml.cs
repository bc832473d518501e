/*
 * Xamarin.Forms grid for the GalteTix booking confirmation that loads its XAML and passes the
 * booking parameter to its view model.
 */
using Shared.Business.Components.Home.Book;
using Shared.Core.Extender;
using Syncfusion.SfListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentGalteTix : Shared.Business.Components.Home.Main.MainGrid
    {
        public BookingConfirmFragmentGalteTix(BookingFragmentParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the BindingContext it reads is whatever the
            // loaded XAML set.
            BindingContext.CastObject<BookingFragmentViewModel>().UpdateParam(param);
        }
    }
}
