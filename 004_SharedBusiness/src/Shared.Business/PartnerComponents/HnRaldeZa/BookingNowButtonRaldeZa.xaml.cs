/*
 * Code-behind for a booking button drawn as a Syncfusion SfBorder; it only loads its compiled
 * XAML.
 */
using Syncfusion.XForms.Border;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.HnRaldeZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingNowButtonRaldeZa : SfBorder
    {
        public BookingNowButtonRaldeZa()
        {
            InitializeComponent();
        }
    }
}
