/*
 * Gives this partial grid class, whose layout is defined in XAML compiled at build time, a
 * parameterless constructor that loads that markup.
 */
using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using Shared.Business.Resources;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Border;
using Shared.Business.Form;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingConfirmFragmentJalbeTor2025 : MainGrid
    {
        public BookingConfirmFragmentJalbeTor2025()
        {
            // Builds the children declared in the XAML, so fields for named elements stay null
            // until this call returns.
            InitializeComponent();
        }
    }
}
