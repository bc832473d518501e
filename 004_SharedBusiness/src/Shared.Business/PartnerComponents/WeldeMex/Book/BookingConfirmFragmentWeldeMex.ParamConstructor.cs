/*
 * Builds the booking confirmation view from its compiled XAML, then passes the caller's booking
 * parameters to the view model in its binding context.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentWeldeMex : MainGrid
    {
        public BookingConfirmFragmentWeldeMex(BookingFragmentParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the view model that the binding context holds
            // once the XAML is loaded is the one that gets the parameters.
            BindingContext.CastObject<BookingFragmentViewModel>().UpdateParam(param);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
        }
    }
}
