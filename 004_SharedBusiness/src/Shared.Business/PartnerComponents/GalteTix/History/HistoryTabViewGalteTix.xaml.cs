/*
 * Grid view that, whenever it gains focus, awaits EnsureIsFetched on its bound
 * HistoryTabViewGalteTixViewModel.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewGalteTix : Grid
    {
        public HistoryTabViewGalteTix()
        {
            InitializeComponent();

            // Runs on every Focused event, not just the first, so the view model is asked to fetch
            // each time focus returns.
            this.Focused += async (obj, e) =>
            {
                var vm = this.BindingContext as HistoryTabViewGalteTixViewModel;

                await vm.EnsureIsFetched();
            };
        }
    }
}
