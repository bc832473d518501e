/*
 * Shows a batch of scheduled orders for the user to confirm, totals their money, and submits them
 * together as one multi-trip request. UpdateParam stores the page parameters, wraps each order in
 * a list item and recomputes the total and the order count shown on the accept button. Accepting
 * sends every listed order and, on success, hands the orders back through the parameter's
 * callback. Tapping an item opens that order's detail page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class OrderListConfirmViewModel : ListViewViewModel<OrderListItem>
    {
        private double _totalMoney;

        public double TotalMoney
        {
            get => _totalMoney;
            set => SetProperty(ref _totalMoney, value);
        }

        private LabelViewModel<int> _acceptButton;

        public LabelViewModel<int> AcceptButton
        {
            get => _acceptButton;
            set => SetProperty(ref _acceptButton, value);
        }

        private OrderListConfirmPageParam _param;

        /// <summary>
        /// The button is created before any data arrives, so UpdateTotalMoney can always set its
        /// Text.
        /// </summary>
        public OrderListConfirmViewModel()
        {
            AcceptButton = new LabelViewModel<int>(AcceptButtonExecute);
        }

        /// <summary>
        /// Call this before the user can accept, because the success callback reads _param.
        /// </summary>
        public void UpdateParam(OrderListConfirmPageParam param)
        {
            _param = param;
            DataSet = param.ScheduleOrders.Select(order => new OrderListItem(order)).ToObservableCollection();
            UpdateTotalMoney();
        }

        private void UpdateTotalMoney()
        {
            // Each order's total comes from its trip and store promotion; the button shows the
            // count, so three orders display 3.
            var orderMoney = 0;
            var orderNumber = 0;
            foreach (var item in DataSet)
            {
                orderMoney += OrderUtils.GetTotalMoney(item.ScheduleOrder.OrderTrip, item.ScheduleOrder.PromotionStore);
                orderNumber++;
            }

            TotalMoney = orderMoney;
            AcceptButton.Text = orderNumber;
        }

        async void AcceptButtonExecute()
        {
            // When offline, only a toast is shown and nothing is sent.
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.BookConfirmNetworkError);
                return;
            }

            await OrderUtils.SendInitMultiTrip(DataSet.Select(item => item.ScheduleOrder).ToList(),
                (code, response) => { Toast.Show(Strings.SentOrderFail); },
                response =>
                {
                    Toast.Show(Strings.SentOrderSuccess);
                    _param.AcceptAction?.Invoke(_param.ScheduleOrders);
                });
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            PageMap.Next(new OrderDetailPage(new OrderDetailPageParam
            {
                Title = Strings.OrderDetailTitle,
                ScheduleOrder = t.ScheduleOrder
            }));
        }
    }

    public class OrderListConfirmPageParam
    {
        public List<ScheduleOrder> ScheduleOrders { get; set; }
        public Action<List<ScheduleOrder>> AcceptAction { get; set; }
    }
}
