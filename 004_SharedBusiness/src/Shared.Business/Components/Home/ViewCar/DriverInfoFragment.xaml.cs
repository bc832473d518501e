/*
 * Grid view code-behind; all content comes from its compiled XAML.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Form;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoFragment : Main.MainGrid
    {
        public DriverInfoFragment()
        {
            // Builds the XAML-declared children, which are null before this call.
            InitializeComponent();
        }
    }

}
