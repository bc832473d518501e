/*
 * Wires a dashboard page's tab view to a tab manager held on its view model. The constructor reads
 * the view model from BindingContext and gives it a manager that holds the SfTabView and four tab
 * models, each wrapping one header. Tab view selection changes go to the manager's
 * OnSelectionChanged, and header taps set the manager's SelectedIndex.
 */
using Shared.Business.Form;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Shared.Core.Extender;
using Shared.Core.Widget;
using System;
using System.Linq;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.ZiOSReview
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeDashboardSfTabPageGalteTix : Shared.Core.Widget.LfContentPage
    {
        #region Private Value(s)

        readonly HomeDashboardSfTabPageViewModelGalteTix _viewModelGalteTix;
        /// <summary>
        /// Read through the view model on each use, so it only works after the constructor has
        /// assigned the manager.
        /// </summary>
        Components.Dashboard.IDashboardTabManager DashboardTabManager => _viewModelGalteTix.DashboardTabManager;

        #endregion

        #region Constructor(s)

        public HomeDashboardSfTabPageGalteTix()
        {
            InitializeComponent();

            // Read after InitializeComponent, so a BindingContext set in the XAML is already in
            // place.
            _viewModelGalteTix = BindingContext.CastObject<HomeDashboardSfTabPageViewModelGalteTix>();

            #region Setting

            _viewModelGalteTix.DashboardTabManager = new DashboardTabManagerSfTabView()
            {
                SfTabView = SfTabView,
                TabItems = new System.Collections.ObjectModel.ObservableCollection<DashboardTabManagerGalteTixModel>()
                {
                    new DashboardTabManagerGalteTixModel() { HeaderContent = HeaderTabItemHeaderContent },
                    new DashboardTabManagerGalteTixModel() { HeaderContent = ActivityTabItemHeaderContent },
                    new DashboardTabManagerGalteTixModel() { HeaderContent = NotifyTabItemHeaderContent },
                    new DashboardTabManagerGalteTixModel() { HeaderContent = AccountTabItemHeaderContent },
                }
            };

            #endregion
        }

        #endregion

        #region Event(s)

        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            DashboardTabManager.OnSelectionChanged(e.Index);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // A CommandParameter of "2" yields index 2; the parse throws if that value is not an
            // integer.
            int index = int.Parse(((TabItemHeaderContent)sender).GestureRecognizers[0].CastObject<TapGestureRecognizer>().CommandParameter.ToString());

            // Tapping the already selected header leaves SelectedIndex untouched.
            if (index == DashboardTabManager.SelectedIndex)
                return;

            DashboardTabManager.SelectedIndex = index;
        }

        #endregion
    }
}
