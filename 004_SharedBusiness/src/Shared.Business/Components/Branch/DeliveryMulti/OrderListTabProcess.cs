/*
 * Base for the per-tab behaviour of the order list: subclasses must build the displayed items and
 * handle item taps, and may override select-all, accept, delete and the empty state. It keeps no
 * list data of its own; DataSource, DataSet and Property all read and write through the
 * OrderListViewModel passed in, so changes made here appear directly on the page. Both removal
 * methods keep one order of steps: change the in-memory source, rebuild the displayed set, refresh
 * the totals and cart count, then update storage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;


namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public abstract class OrderListTabProcess : BindableBase
    {
        protected OrderListTabEnum TabEnum { get; set; }

        protected OrderListViewModel ViewModel { get; }

        protected OrderListPageProperty Property => ViewModel.Property;

        /// <summary>
        /// Setting this goes through the view model's setter, which also resets its Count to the
        /// new list's size.
        /// </summary>
        protected List<ScheduleOrder> DataSource
        {
            get => ViewModel.DataSource;
            set => ViewModel.DataSource = value;
        }

        protected ObservableCollection<OrderListItem> DataSet
        {
            get => ViewModel.DataSet;
            set => ViewModel.DataSet = value;
        }

        protected OrderListTabProcess(OrderListViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public virtual void DeleteButtonExecute()
        {
        }

        public virtual void AcceptButtonExecute()
        {
        }

        public abstract ObservableCollection<OrderListItem> InitDataSet();

        public abstract void ItemTappedExecute(OrderListItem t);

        public virtual void SelectedAllExecute(bool isSelected)
        {
        }

        /// <summary>
        /// Anything other than an OrderListItem, including null, is ignored.
        /// </summary>
        public virtual void SelectedOneExecute(object o)
        {
            if (!(o is OrderListItem orderListItem)) return;
            ItemTappedExecute(orderListItem);
        }

        public abstract void UpdateTotalMoney();

        /// <summary>
        /// The displayed items are a separate collection built from DataSource, so DataSet must be
        /// rebuilt after the removal; the view model's UpdateTotalMoney then reads that fresh set
        /// to choose between the empty state and the totals.
        /// </summary>
        public void RemoveOrder(ScheduleOrder order)
        {
            Logger.Debug("CancelOrder order.Id === ", order.Id);
            DataSource.Remove(order);
            DataSet = InitDataSet();
            ViewModel.UpdateTotalMoney();
            ViewModel.UpdateOrderNumberInCard();
            ScheduleOrderDao.Remove(order);
        }

        /// <summary>
        /// 排程BOOK完成，訊息在Connect層，無法直接砍，於Business這邊來做砍單
        /// </summary>
        /// <param name="removeOrders"></param>
        public void RemoveOrder(List<ScheduleOrder> removeOrders)
        {
            Logger.Debug("CancelOrder List ordersCancel.Count === ", removeOrders.Count);
            // Keeps every order whose group status is not Completed, whether or not it appears in
            // removeOrders; the list argument is used only for the storage removal and the alerts
            // below.
            DataSource = DataSource.Where(order => order.OrderTrip.GroupStatus != OrderGroupStatus.Completed).ToList();
            DataSet = InitDataSet();
            ViewModel.UpdateTotalMoney();
            ViewModel.UpdateOrderNumberInCard();
            ScheduleOrderDao.RemoveArrange(removeOrders);
            // Among the removed orders, only those with TripedCanceled status raise a popup, one
            // per order; a missing driver formats as an empty name.
            var canceled = removeOrders.Where(order => order.OrderTrip.Status == OrderStatus.TripedCanceled).ToList();
            if (!canceled.Empty())
            {
                foreach (ScheduleOrder scheduleOrder in canceled)
                {
                    ViewModel.ShowAlert(new OrderNotifyItemViewModel
                    {
                        Model = scheduleOrder, Title = Strings.OrderCancelTitle, DisplayString = string.Format(Strings.DriverCancelOrderFormatStr, scheduleOrder.DriverInfo?.Name, scheduleOrder.OrderTrip.ShippingMark)
                    });
                }
            }
        }

        public virtual void AssignOrderToNew(List<ScheduleOrder> orders)
        {
        }

        /// <summary>
        /// Default empty handling, called by the view model's UpdateTotalMoney when the displayed
        /// set has no items.
        /// </summary>
        public virtual void SetNoResult()
        {
            ViewModel.WaitState = WaitViewState.Empty;
        }
    }
}
