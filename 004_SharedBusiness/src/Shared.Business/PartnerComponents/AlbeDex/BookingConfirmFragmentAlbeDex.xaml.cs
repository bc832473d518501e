/*
 * Constructs the booking-confirmation fragment, passing the caller's booking parameters to the
 * view model that the layout code creates.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.AlbeDex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentAlbeDex : MainGrid
    {
        public BookingConfirmFragmentAlbeDex(BookingFragmentParam param)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the BindingContext this line casts
            // and updates.
            ObjectExtender.CastObject<BookingFragmentViewModel>((object) BindingContext).UpdateParam(param);
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
        }
    }
}
