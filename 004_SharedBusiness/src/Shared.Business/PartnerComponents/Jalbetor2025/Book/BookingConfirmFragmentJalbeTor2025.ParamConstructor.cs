/*
 * Builds the partner booking confirmation view from its compiled XAML and hands the incoming
 * booking parameters to the view model bound to it.
 */
using System;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("PartnerComponents\\Jalbetor2025\\Book\\BookingConfirmFragmentJalbeTor2025.xaml")]
    public partial class BookingConfirmFragmentJalbeTor2025 : MainGrid
    {
        public BookingConfirmFragmentJalbeTor2025(BookingFragmentParam param) 
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the binding context that the loaded markup
            // sets up is the one that gets cast and receives the parameters.
            ObjectExtender.CastObject<BookingConfirmFragmentJalbeTor2025ViewModel>(BindingContext).UpdateParam(param);
        }

        void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
        }
    }
}
