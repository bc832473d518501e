/*
 * Drives the local order-cart tab: it lists only orders whose group status counts as new, lets the
 * user check items, and handles edit, delete and accept actions. DataSource holds the orders and
 * DataSet is the displayed list rebuilt from it, so every change to DataSource is followed by
 * rebuilding DataSet. Editing opens a confirm page whose callbacks replace the edited order at the
 * top of the list or move the view to the server tab. Accepting opens a single-order detail page
 * or a multi-order confirm page depending on how many items are checked, and both return to the
 * server tab on success.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class TabLocalProcess : OrderListTabProcess
    {
        public TabLocalProcess(OrderListViewModel viewModel) : base(viewModel)
        {
            TabEnum = OrderListTabEnum.Local;
        }

        public override ObservableCollection<OrderListItem> InitDataSet()
        {
            // Builds new list items, so every checkbox starts with the default state of a fresh
            // OrderListItem.
            return DataSource.Where(item => item.IsNewGroupStatus()).Select(order => new OrderListItem(order)).ToObservableCollection();
        }

        /// <summary>
        /// Rebuilds like the overload above, but copies the checkbox state of the order matching
        /// old by Id, so an edited item stays selected.
        /// </summary>
        public ObservableCollection<OrderListItem> InitDataSet(OrderListItem old)
        {
            return DataSource.Where(item => item.IsNewGroupStatus()).Select(order =>
            {
                var orderListItem = new OrderListItem(order);
                if (order.Id == old.ScheduleOrder.Id)
                {
                    orderListItem.CheckBox.IsChecked = old.CheckBox.IsChecked;
                }

                return orderListItem;
            }).ToObservableCollection();
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            PageMap.Next(new OrderConfirmPage(new ConfirmFragmentParam
            {
                DataActionType = DataActionType.Edit,
                OldScheduleOrder = t.ScheduleOrder,
                AddToCard = async (dataActionType, order) =>
                {
                    // The edited order replaces the old one at index 0, and totals are recomputed
                    // only if the item was checked.
                    if (dataActionType != DataActionType.Edit) return;
                    await PageMap.GoBack();
                    DataSource.Remove(t.ScheduleOrder);
                    DataSource.Insert(0, order);
                    DataSet = InitDataSet(t);
                    if (t.CheckBox.IsChecked) ViewModel.UpdateTotalMoney();
                },
                BookNow = item =>
                {
                    // A booked order waiting for coordination is swapped into DataSource and the
                    // view jumps to the server tab; otherwise the local tab is reselected.
                    if (item.OrderTrip.GroupStatus == OrderGroupStatus.WaitingCoordinate)
                    {
                        DataSource.Remove(t.ScheduleOrder);
                        DataSource.Insert(0, item);
                        ViewModel.TappedTabExecute(OrderListTabEnum.Server);
                    }
                    else
                    {
                        ViewModel.TappedTabExecute(OrderListTabEnum.Local);
                    }

                    PageUtils.GoToPage(ViewModel.Id);
                }
            }));
        }

        public override void DeleteButtonExecute()
        {
            if (!DataSet.Any(item => item.CheckBox.IsChecked))
            {
                Toast.Show(Strings.MyShoppingCardDeleteNoOrderAlert);
                return;
            }

            PairDialog.Get().SetMessage(Strings.MyShoppingCardDeleteOrderAlert.Formats(Property.AcceptButton.Text))
                .SetAcceptAction(popup =>
                {
                    // Matching is by Id, so every DataSource entry sharing an Id with a checked
                    // order is removed.
                    var deletedOrders = DataSet.Where(item => item.CheckBox.IsChecked)
                        .Select(item => item.ScheduleOrder)
                        .ToList();
                    DataSource = DataSource.Where(item =>
                        deletedOrders.FirstOrDefault(order => order.Id == item.Id) == null).ToList();

                    // The UI is refreshed first, and the orders are then removed from local
                    // storage.
                    DataSet = InitDataSet();
                    ViewModel.UpdateTotalMoney();
                    ViewModel.UpdateOrderNumberInCard();
                    ScheduleOrderDao.RemoveArrange(deletedOrders);
                }).ShowAsync();
        }

        public override void AcceptButtonExecute()
        {
            var processItems = DataSet.Where(item => item.CheckBox.IsChecked).ToList();
            if (processItems.Count == 0)
            {
                Toast.Show(Strings.MyShoppingCardDeleteNoOrderAlert);
                return;
            }

            // One checked order goes to the detail page; two or more go to the list confirm page.
            if (processItems.Count == 1)
            {
                PageMap.Next(new OrderDetailPage(new OrderDetailPageParam
                {
                    Title = Strings.MyShoppingCardConfirmTitle,
                    ScheduleOrder = processItems[0].ScheduleOrder,
                    IsAccept = true,
                    UpdateStateAction = (status, order) =>
                    {
                        // Only an Accept status switches tabs and leaves the page; other statuses
                        // keep the user on the detail page.
                        if (status != OrderStatus.Accept) return;

                        ViewModel.TappedTabExecute(OrderListTabEnum.Server);
                        PageMap.Back();
                    }
                }));
                return;
            }

            PageMap.Next(new OrderListConfirmPage(new OrderListConfirmPageParam
            {
                ScheduleOrders = processItems.Select(item => item.ScheduleOrder).ToList(),
                AcceptAction = scheduleOrder =>
                {
                    ViewModel.TappedTabExecute(OrderListTabEnum.Server);
                    PageMap.Back();
                }
            }));
        }

        public override void UpdateTotalMoney()
        {
            // The accept button shows the number of checked items, for example 3 when three boxes
            // are ticked.
            Property.AcceptButton.Text = DataSet.Count(item => item.CheckBox.IsChecked);
            Property.DeleteButton.IsVisible = true;
            // All returns true on an empty list, so select-all appears checked when there are no
            // items.
            Property.SelectedAll.IsChecked = DataSet.All(listItem => listItem.CheckBox.IsChecked);
        }

        public override void SelectedAllExecute(bool isSelected)
        {
            // isSelected is the select-all state before the tap, so true unchecks every item and
            // false checks every item.
            var itemIsChecked = !isSelected;
            foreach (var listItem in DataSet)
            {
                listItem.CheckBox.IsChecked = itemIsChecked;
            }

            UpdateTotalMoney();
        }

        public override void SelectedOneExecute(object o)
        {
            if (o is not OrderListItem item) return;

            // Toggles the item and refreshes totals through the view model rather than this tab
            // directly.
            item.CheckBox.IsChecked = !item.CheckBox.IsChecked;
            ViewModel.UpdateTotalMoney();
        }

        public override void SetNoResult()
        {
            base.SetNoResult();
            Property.EmptyViewModel.Text = Strings.OrderEmpty;
        }
    }
}
