/*
 * Two-tab history view with one tab for main booking history and one for limousine history. The
 * constructor takes each tab's view model from its grid's BindingContext, and switching tabs tells
 * the selected tab's view model to refresh.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryMainGridTabView : SfTabView
    {
        public HistoryMainGridViewModel HistoryMainGridViewModel { get; set; }
        public HistoryLimousineViewModel HistoryLimousineViewModel { get; set; }

        public HistoryMainGridTabView()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because that call assigns the named XAML
            // grids behind these properties.
            HistoryMainGridViewModel = HistoryMainGrid.BindingContext.CastObject<HistoryMainGridViewModel>();
            HistoryLimousineViewModel = HistoryLimousineMainGrid.BindingContext.CastObject<HistoryLimousineViewModel>();
        }

        private HistoryMainGrid HistoryMainGrid => HistoryPageVm;

        private HistoryLimousineMainGrid HistoryLimousineMainGrid => HistoryLimousinePageVm;

        private void HistoryMainGridTabView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 refreshes the main grid; any other index refreshes the limousine grid.
            if (e.Index == 0)
            {
                HistoryMainGridViewModel.Update();
                return;
            }

            HistoryLimousineViewModel.Update();
        }

    }
}
