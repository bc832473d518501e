/*
 * Builds the display state for one past order's detail screen. UpdateParam stores an
 * OrderDetailParam, and OnCreateView then copies the header time, addresses, recipient, goods,
 * notes, fees, discount and totals into Property. Optional labels start hidden and become visible
 * only when their source value is not blank. UpdateParam must run before OnCreateView, because
 * every accessor reads _param and its HistoryParserOrder.
 */
using System;
using Shared.Connect.Constant;
using Shared.Connect.Controller.ApiHistory;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage.Constant;

namespace Shared.Business.Components.History.HistoryOrders
{
    public class HistoryOrderDetailViewModel : ViewModel
    {
        private OrderDetailParam _param;
        /// <summary>
        /// ActiveBooked and OrderTrip are re-read from _param on every access, so they always
        /// follow the most recent UpdateParam call.
        /// </summary>
        private HistoryParserOrder ActiveBooked => _param.HistoryParserOrder;
        private HistoryOrderTrip OrderTrip => ActiveBooked.HistoryOrderTrip;
        public OrderDetailProperty Property { get; set; }

        public HistoryOrderDetailViewModel()
        {
            // The four optional labels start hidden, and OnCreateView only ever sets IsVisible to
            // true, so a label whose data is absent stays hidden.
            Property = new OrderDetailProperty
            {
                ShippingMark = new LabelViewModel{ IsVisible = false},
                TimeDuration = new LabelLabelViewModel{ IsVisible = false},
                DriverNote = new LabelViewModel{ IsVisible = false},
                GoodsNote = new LabelViewModel{ IsVisible = false}
            };
        }

        public void UpdateParam(OrderDetailParam param)
        {
            // A null argument is replaced by an empty OrderDetailParam, so _param is non-null
            // afterwards, but its HistoryParserOrder is then null and OnCreateView would throw
            // when it reads the order.
            _param = param ?? new OrderDetailParam();
        }

        public override void OnCreateView()
        {
            if (_param.TimeDuration != null)
            {
                // header info
                Property.TimeDuration.Title = _param.TimeDuration.Title;
                // A time on today's date shows only the clock (format "HH:mm"), while any other
                // day also gets the date (format "HH:mm dd/MM/yyyy").
                Property.TimeDuration.Text = _param.TimeDuration.DateTime.ToString(_param.TimeDuration.DateTime.Date == DateTime.Now.Date ? "HH:mm": "HH:mm dd/MM/yyyy");
                Property.StateDuration = _param.TimeDuration.Status;
                Property.TimeDuration.IsVisible = true;
            }

            // src
            if (!string.IsNullOrWhiteSpace(OrderTrip.ShippingMark))
            {
                Property.ShippingMark.Text = OrderTrip.ShippingMark;
                Property.ShippingMark.IsVisible = true;
            }
            Property.SrcAddress = ActiveBooked.FromAddress.FormattedAddress;

            // dst
            Property.DstAddress = ActiveBooked.ToAddress.FormattedAddress;
            if (!string.IsNullOrWhiteSpace(OrderTrip.ApartmentNumber))
            {
                // When an apartment number exists, it is prefixed to the destination address and
                // overwrites the plain address assigned just above.
                Property.DstAddress = OrderTrip.ApartmentNumber + ", " + ActiveBooked.ToAddress.FormattedAddress;
            }
            Property.RecvFullName = OrderTrip.RecvFullName;
            Property.RecvPhone = OrderTrip.RecvPhone;

            // goods
            Property.GoodsType = OrderTrip.GoodsTypeName;
            Property.GoodsWeight = OrderTrip.WeightName;

            // note
            if (!string.IsNullOrWhiteSpace(ActiveBooked.UserNote))
            {
                Property.DriverNote.Text = ActiveBooked.UserNote;
                Property.DriverNote.IsVisible = true;
            }

            if (!string.IsNullOrWhiteSpace(OrderTrip.GoodsNote))
            {
                Property.GoodsNote.Text = OrderTrip.GoodsNote;
                Property.GoodsNote.IsVisible = true;
            }

            // money
            Property.TempMoney = Utils.FormatMoney(OrderTrip.DebtMoney);
            Property.GoodsPrice = Utils.FormatMoney(OrderTrip.GoodsPrice);
            Property.ServiceType = new LabelLabelViewModel
            {
                Title = OrderTrip.ServiceName,
                Text = Utils.FormatMoney(OrderTrip.ServiceFee),
            };

            // The order's discount is wrapped as a money-type promotion. GetMoneyByType supplies
            // the displayed promotion price, and the same MoneySale feeds both total computations
            // below.
            var promotionStore = new PromotionStore()
            {
                Code = ActiveBooked.PromoCode,
                MoneySale = ActiveBooked.Discount,
                PromoteFormat = PromoteType.Money
            };
            Property.OrderPromotionPrice = promotionStore.GetMoneyByType();

            // payment
            Property.PaymentMethod = OrderTrip.PaymentMethodName;
            // The constructor receives a lambda that opens the price breakdown for this trip and
            // discount. The title shows the formatted distance and the text shows the formatted
            // total.
            Property.TotalAmount = new LabelLabelViewModel(() => HistoryUtils.ShowPriceDetailHistory(OrderTrip, promotionStore.MoneySale))
            {
                Title = BookingUtils.FormatDistance(OrderTrip.Distance),
                Text = Utils.FormatMoney(HistoryUtils.GetOrderHistoryTotalMoney(OrderTrip, promotionStore.MoneySale)),
            };
        }
    }

    /// <summary>
    /// Carries the optional header time and the order into the view model. A null TimeDuration
    /// leaves the header label hidden.
    /// </summary>
    public class OrderDetailParam
    {
        public TimeDuration TimeDuration { get; set; }
        public HistoryParserOrder HistoryParserOrder { get; set; }
    }
}
