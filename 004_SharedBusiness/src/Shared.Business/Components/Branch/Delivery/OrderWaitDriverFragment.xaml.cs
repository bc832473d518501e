/*
 * A Xamarin.Forms view built on MainGrid whose layout is defined entirely in its compiled XAML
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Shared.Business.Components.Home.Main;

namespace Shared.Business.Components.Branch.Delivery {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderWaitDriverFragment : MainGrid {
        public OrderWaitDriverFragment () {
            // Creates the elements declared in the XAML; without this call, none of them would
            // exist.
            InitializeComponent ();
        }
    }
}
