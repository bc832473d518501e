/*
 * Shows the orders that are waiting for a driver as a tab of the order list, rebuilding its rows
 * from the shared DataSource whenever new assignments arrive. Tapping a row opens a detail page
 * whose callback reports status changes back here. Completed orders are removed from the list, and
 * other states go to the view model. Orders passed to AssignOrderToNew each raise an alert, then
 * have their ShippingMark cleared and saved.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class TabServerProcess : OrderListTabProcess
    {
        public TabServerProcess(OrderListViewModel viewModel) : base(viewModel)
        {
            TabEnum = OrderListTabEnum.Server;
        }

        /// <summary>
        /// Builds a new collection from the orders in DataSource that OrderUtils reports as waiting
        /// for a driver, so calling it again replaces the rows rather than adding to them.
        /// </summary>
        public override ObservableCollection<OrderListItem> InitDataSet()
        {
            return DataSource.Where(item => OrderUtils.IsWaitingDriver(item)).Select(order => new OrderListItem(order)).ToObservableCollection();
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            PageMap.Next(new OrderDetailPage(new OrderDetailPageParam
            {
                Title = Strings.OrderDetailTitle, ScheduleOrder = t.ScheduleOrder,
                UpdateStateAction = (state, order) =>
                {
                    if (state == OrderStatus.SuccessAndEndOfTrip)
                    {
                        order.OrderTrip.Status = OrderStatus.SuccessAndEndOfTrip;
                        RemoveOrder(order);
                        PageMap.Back();
                        ViewModel.IncreaseCompleteNotification();
                    }
                    else if (state == OrderStatus.Success)
                    {
                        order.OrderTrip.Status = OrderStatus.Success;
                        RemoveOrder(order);
                        PageMap.Back();
                        ViewModel.IncreaseCompleteNotification();
                        PageMap.NavigationNextPage.ShowThankPopup(SessionStore.ActiveBooked.Resource);
                    }
                    else
                    {
                        ViewModel.UpdateOrderStatus(state, order);
                        PageMap.Back();
                    }
                }
            }));
        }

        public override void UpdateTotalMoney()
        {
            // Sums the trip and promotion totals over every row currently in DataSet; an empty set
            // gives zero.
            Property.TotalMoney.Text = DataSet.Sum(item => OrderUtils.GetTotalMoney(item.ScheduleOrder.OrderTrip, item.ScheduleOrder.PromotionStore));
            ViewModel.Count = DataSet.Count;
        }

        public override void AssignOrderToNew(List<ScheduleOrder> orders)
        {
            Logger.Debug("TabServerProcess AssignOrderToNew order.Id === ", orders.Count);
            DataSet = InitDataSet();
            ViewModel.UpdateTotalMoney();
            // With no orders left waiting, the view switches to the Local tab; otherwise the Local
            // tab shows how many orders were passed in, not the DataSet size.
            if (DataSet.Empty()) ViewModel.TappedTabExecute(OrderListTabEnum.Local);
            else ViewModel.TabLocalViewModel.Text = orders.Count;

            foreach (var order in orders)
            {
                ViewModel.ShowAlert(new OrderNotifyItemViewModel
                {
                    Title = Strings.OrderNotCarInfoTitle,
                    DisplayString = Strings.OrderNotCarInfo.Formats(order.OrderTrip.ShippingMark)
                });
                // The mark is cleared only after it has been formatted into the alert text, and
                // the cleared value is then saved.
                order.OrderTrip.ShippingMark = string.Empty;
                Storage.Dao.ScheduleOrderDao.Update(order);
            }
        }

        public override void SetNoResult()
        {
            // The base setup runs first so that this tab's empty message replaces the default one.
            base.SetNoResult();
            Property.EmptyViewModel.Text = Strings.OrderProcessingEmpty;
        }
    }
}
