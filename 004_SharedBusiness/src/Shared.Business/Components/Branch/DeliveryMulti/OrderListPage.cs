/*
 * Declares the order list page's list field and the helpers that the constructor calls after
 * InitializeComponent: the item view loader, the title binding and the load-more setup.
 */
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>The pieces of the order cart page that its code-behind copies use but none declares.</summary>
    public partial class OrderListPage
    {
        private SfListView SfListViewName;

        private object LoadDataTemplate()
        {
            // Creates a fresh item view from the same card template that the list uses.
            return CreateOrderItemTemplate().CreateContent();
        }

        private void InitPage()
        {
            this.SetBinding(TitleProperty, nameof(OrderListViewModel.Title));
        }

        private void InitSfListView()
        {
            // With Auto load-more, the list fires LoadMoreCommand itself when scrolled to the end.
            // IsBusy follows IsLoadMore to show the loading indicator.
            SfListViewName.LoadMoreOption = LoadMoreOption.Auto;
            SfListViewName.SetBinding(SfListView.LoadMoreCommandProperty, nameof(OrderListViewModel.LoadMoreCommand));
            SfListViewName.SetBinding(SfListView.IsBusyProperty, nameof(OrderListViewModel.IsLoadMore));
        }
    }
}
