/*
 * Wires a tab page's header taps and tab view selection to a dashboard tab manager held by the
 * page's view model. The constructor takes the view model from the binding context and gives it a
 * manager wrapping the page's SfTabView, with five tab models each bound to one header content.
 * Selection changes from the tab view are passed to the manager by index. A header tap turns its
 * gesture parameter into a tab index and selects it.
 */
using Shared.Business.Components.Dashboard;
using Shared.Business.Form;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Syncfusion.XForms.TabView;
using System;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class HomeDashboardSfTabPageGalteTix
    {
        // ViewModel
        private readonly HomeDashboardSfTabPageViewModelGalteTix _viewModelGalteTix;
        private IDashboardTabManager DashboardTabManager => _viewModelGalteTix.DashboardTabManager;

        // Constructor
        public HomeDashboardSfTabPageGalteTix()
        {
            InitializeComponent();

            // InitializeComponent has to run first, so that SfTabView and the header contents
            // named below are filled in.
            _viewModelGalteTix = BindingContext.CastObject<HomeDashboardSfTabPageViewModelGalteTix>();
            _viewModelGalteTix.DashboardTabManager = new DashboardTabManagerSfTabView
            {
                SfTabView = SfTabView,
                TabItems = new System.Collections.ObjectModel.ObservableCollection<DashboardTabManagerGalteTixModel>
                {
                    new DashboardTabManagerGalteTixModel()
                    {
                        // List order sets each model's position in TabItems.
                        HeaderContent = HeaderTabItemHeaderContent
                    },
                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = ActivityTabItemHeaderContent
                    },
                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = WalletTabItemHeaderContent
                    },
                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = NotifyTabItemHeaderContent
                    },
                    new DashboardTabManagerGalteTixModel()
                    {
                        HeaderContent = AccountTabItemHeaderContent
                    }
                }
            };
        }

        // Event
        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            DashboardTabManager.OnSelectionChanged(e.Index);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The header's first gesture recognizer must be a TapGestureRecognizer. For a
            // CommandParameter of "2", the index is 2. A non-numeric parameter makes int.Parse
            // throw.
            var headerTapGestureRecognizerId = int.Parse(((TapGestureRecognizer)((TabItemHeaderContent)sender).GestureRecognizers[0]).CommandParameter.ToString());

            // Tapping the header of the tab that is already selected leaves the selection as it
            // is.
            if (headerTapGestureRecognizerId == DashboardTabManager.SelectedIndex) return;
            DashboardTabManager.SelectedIndex = headerTapGestureRecognizerId;
        }
    }
}
