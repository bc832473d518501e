/*
 * Defines a Xamarin.Forms page whose content comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomDrawerTest : ContentPage {
        
        public BottomDrawerTest() {
            // Builds the XAML-declared controls; without this call the page shows nothing.
            this.InitializeComponent();
        }
    }
}
