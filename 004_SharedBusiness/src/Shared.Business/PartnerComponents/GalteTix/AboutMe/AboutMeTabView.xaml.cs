/*
 * A Grid whose content is declared in compiled XAML, with no logic of its own.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Colors = Shared.Core.Resources.Colors;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutMeTabView : Grid
    {
        public AboutMeTabView()
        {
            // Builds the XAML-declared children; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
