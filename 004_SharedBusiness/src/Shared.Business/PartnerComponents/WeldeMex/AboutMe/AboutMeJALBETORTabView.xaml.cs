/*
 * A Grid subclass whose layout is declared in XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutMeJALBETORTabView : Grid
    {
        public AboutMeJALBETORTabView()
        {
            // Builds the XAML-declared children; without it the grid stays empty.
            InitializeComponent();
        }
    }
}
