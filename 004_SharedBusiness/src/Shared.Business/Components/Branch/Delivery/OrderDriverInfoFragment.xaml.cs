/*
 * Code-behind for a MainGrid whose content is declared in compiled XAML and built during
 * construction.
 */
using Shared.Business.Components.Home.Main;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDriverInfoFragment : MainGrid
    {
        public OrderDriverInfoFragment()
        {
            // Creates the children declared in XAML; without this call the grid stays empty.
            InitializeComponent();
            
        }
    }
}
