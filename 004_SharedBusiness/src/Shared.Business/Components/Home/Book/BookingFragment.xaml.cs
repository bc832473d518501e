/*
 * Booking view built on MainGrid that passes its constructor parameter to the view model held in
 * its binding context.
 */
using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;

namespace Shared.Business.Components.Home.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragment : MainGrid
    {
        public BookingFragment(BookingFragmentParam param)
        {
            InitializeComponent();

            // Runs after InitializeComponent so the binding context is read once the markup has
            // loaded.
            BindingContext.CastObject<BookingFragmentViewModel>().UpdateParam(param);
        }
    }
}
