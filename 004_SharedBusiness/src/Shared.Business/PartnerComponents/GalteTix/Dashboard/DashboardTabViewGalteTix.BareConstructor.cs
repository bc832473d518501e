/*
 * Gives this XAML-defined Grid dashboard tab a parameterless constructor; its XAML is compiled at
 * build time.
 */
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewGalteTix : Grid
    {
        public DashboardTabViewGalteTix()
        {
            // Builds the XAML-declared children, so named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
