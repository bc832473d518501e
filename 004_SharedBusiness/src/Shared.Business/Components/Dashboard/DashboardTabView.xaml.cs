/*
 * Code-behind for a XAML view whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabView
    {
        public DashboardTabView()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
