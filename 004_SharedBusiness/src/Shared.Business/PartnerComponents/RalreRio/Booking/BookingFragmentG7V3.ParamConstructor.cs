/*
 * Adds a constructor that builds the screen and then hands a booking parameter to the view model
 * that layout construction creates.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentG7V3 : MainGrid
    {
        public BookingFragmentG7V3(BookingFragmentParam param)
        {
            InitializeComponent();

            // InitializeComponent must run first, because it assigns the
            // BookingFragmentG7V3ViewModel that this cast reads.
            var viewModel = BindingContext.CastObject<BookingFragmentG7V3ViewModel>();
            viewModel.UpdateParam(param);
        }
    }
}
