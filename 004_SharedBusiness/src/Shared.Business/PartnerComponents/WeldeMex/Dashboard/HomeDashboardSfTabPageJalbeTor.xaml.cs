/*
 * Builds a tabbed dashboard page whose tab logic lives in a manager object stored on the view
 * model. The constructor loads the XAML and then, based on the new-UI theme flag, picks either the
 * 2025 manager variant or the older one. It hands that manager the tab view and the four header
 * items and stores it on the view model. Tab selection changes and header taps are then forwarded
 * to that manager.
 */
using System;
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.Jalbetor2025.Dashboard;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.TabView;
using System.Collections.ObjectModel;
using Shared.Business.Config;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeDashboardSfTabPageJalbeTor : LfContentPage
    {
        private HomeDashboardSfTabPageViewModelJalbeTor SelfViewModel =>
            BindingContext.CastObject<HomeDashboardSfTabPageViewModelJalbeTor>();

        /// <summary>
        /// Read through the view model on each access, so it always returns whichever manager was
        /// last assigned there.
        /// </summary>
        private IDashboardTabManager DashboardTabManager => SelfViewModel.DashboardTabManager;

        public HomeDashboardSfTabPageJalbeTor()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named tab view and header elements are
            // only assigned there, and BindingContext must already hold the view model.
            InitDashboardTabManager();
        }

        private void InitDashboardTabManager()
        {
            DashboardTabManagerJalbeTor dashboardTabManager;

            if (AppThemeConfigUtils.IsNewUi)
            {
                dashboardTabManager = new DashboardTabManagerJalbeTor2025();
            }
            else
            {
                dashboardTabManager = new DashboardTabManagerJalbeTor();
            }

            dashboardTabManager.SfTabView = SfTabView;
            dashboardTabManager.TabItems = new ObservableCollection<TabItemHeaderContent>()
            {
                HeaderTabItemHeaderContent,
                ActivityTabItemHeaderContent,
                PromotionTabItemHeaderContent,
                AccountTabItemHeaderContent
            };

            SelfViewModel.DashboardTabManager = dashboardTabManager;
        }

        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            DashboardTabManager.OnSelectionChanged(e.Index);
        }
        
        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var tabItemHeaderContent = (TabItemHeaderContent)sender;
            // The tab index comes from the first gesture recognizer's CommandParameter; for
            // example, "2" parses to 2, while a non-numeric value makes int.Parse throw.
            var tapGestureRecognizer = (TapGestureRecognizer)tabItemHeaderContent.GestureRecognizers[0];
            var newIndex = int.Parse(tapGestureRecognizer.CommandParameter.ToString());
            
            // Tapping the already selected tab leaves the selection untouched.
            if (newIndex == DashboardTabManager.SelectedIndex) return;
            DashboardTabManager.SelectedIndex = newIndex;
        }
    }
}
