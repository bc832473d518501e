/*
 * Code-behind for a tabbed dashboard page. After the XAML loads, it takes its view model from the
 * binding context and gives it a tab manager that wraps the page's SfTabView. Each tab selection
 * change is then forwarded to that manager.
 */
using Syncfusion.XForms.TabView;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeDashboardTabPage : LfContentPage
    {
        #region private members
        private readonly HomeDashboardTabPageViewModel _viewModel;
        #endregion

        #region constructor
        public HomeDashboardTabPage()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which assigns the named SfTabView. The next
            // statement uses the cast result without a null check.
            _viewModel = BindingContext.CastObject<HomeDashboardTabPageViewModel>();
            // For run all tabs
            _viewModel.DashboardTabManager = new DashboardTabManager
            {
                SfTabView = SfTabView
            };
        }
        #endregion

        #region private functions
        private void SfTabView_OnTabItemTapped(object sender, TabItemTappedEventArgs e)
        {
            
        }

        private void SfTabView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // e.Index, the newly selected tab position, is passed through unchanged.
            _viewModel.DashboardTabManager.OnSelectionChanged(e.Index);
        }
        #endregion
    }
}
