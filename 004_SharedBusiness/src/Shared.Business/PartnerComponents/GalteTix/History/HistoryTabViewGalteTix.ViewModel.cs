/*
 * Supplies the GalteTix history tab: a spacer template for the list, plus a view model whose
 * commands keep one history item expanded at a time, open a filter modal and pass taps to the base
 * tap handling. Loading skips the fetch when offline and copies the filter's active state before
 * fetching.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.History;
using Shared.Core.Log;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewGalteTix : Grid
    {
        /// <summary>
        /// A new template on each read; every item it creates is an 80-unit-high BoxView.
        /// </summary>
        public static DataTemplate SpacerItemTemplate => new DataTemplate(() => new BoxView { HeightRequest = 80 });
    }

	public class HistoryTabViewGalteTixViewModel : HistoryMainGridViewModel
    {
        public DelegateCommand<HistoryItem> CollapseOtherCommand { get; set; }
        public DelegateCommand<HistoryItem> GoToDetailCommand { get; set; }
        public DelegateCommand OpenFilterCommand { get; set; }

        private bool _isFilterActive = false;
        public bool IsFilterActive 
        {
            get => _isFilterActive;
            set => SetProperty(ref _isFilterActive, value);
        }

        public HistoryTabViewGalteTixViewModel()
        {
            CollapseOtherCommand = new DelegateCommand<HistoryItem>(CollapseOtherExecute, 500);
            GoToDetailCommand = new DelegateCommand<HistoryItem>(GoToDetailExecute, 500);
            Param = new HistoryPageParam();
            OpenFilterCommand = new DelegateCommand(OpenFilter, 1000);
        }
        
        protected override async System.Threading.Tasks.Task GetListBookHistories()
        {
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            // Set before the fetch, so the filter indicator follows Param even if the fetch fails.
            IsFilterActive = Param.IsActive;
            await OnlineHistoryProcess.GetListBookHistories();
        }

        private void OpenFilter()
        {
            // The modal receives this view model's own Param instance; the push is not awaited.
            PageMap.Navigation.PushModalAsync(new HistoryFilterModal(Param));
        }

        public void CollapseOtherExecute(HistoryItem item)
        {
            // Only when the tapped item is expanded are all other items, compared by reference,
            // collapsed; tapping an item that is collapsed leaves the rest unchanged.
            if (item.IsExpanded)
                DataSet.ForEach(element => 
                {
                    if (!ReferenceEquals(element, item))
                    {
                        element.IsExpanded = false;
                    }
                });
        }

        public virtual void GoToDetailExecute(HistoryItem item)
        {
            ItemTappedExecute(item);
        }
    }
}
