/*
 * Code-behind for a Grid-based tab view whose layout is declared in XAML, compiled ahead of time
 * by the XamlCompilation attribute.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Resources;

namespace Shared.Business.PartnerComponents.Jalbetor2025.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutMeJALBETOR2025TabView : Grid
    {
        public AboutMeJALBETOR2025TabView()
        {
            // Builds the XAML-declared children; named elements stay null until this call
            // completes.
            InitializeComponent();
        }
    }
}
