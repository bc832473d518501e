/*
 * Converts between history records and order trips, picks the status text and colour for a history
 * entry, totals fares and shows fee breakdown popups. ConvertScheduleOrderToHistory builds a
 * HistoryParserOrder with a nested HistoryOrderTrip from a scheduled order, and
 * ConvertHistoryToOrder turns that nested trip back into an OrderTrip. Both total methods clamp
 * the fee part at zero before adding amounts that discounts can't reduce. Each popup method passes
 * its matching total as the popup's fixed price, so the listed items and the total come from the
 * same fields.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.ApiHistory;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Images = Shared.Business.Resources.Images;


namespace Shared.Business.Components.History {
    public static class HistoryUtils {
        /// <summary>
        /// Expression-bodied, so each read builds a new dictionary; only Successful and Cancelled
        /// have entries.
        /// </summary>
        public static Dictionary<HistoryStatus, Tuple<string, Color>> DictBookStatus => new Dictionary<HistoryStatus, Tuple<string, Color>> {
            {HistoryStatus.Successful, new Tuple<string, Color>(Strings.StatusSuccessful, Colors.TripOrderSuccess)},
            {HistoryStatus.Cancelled, new Tuple<string, Color>(Strings.StatusCancelled, Colors.TripOrderFail)}
        };

        /// <summary>
        /// Returns null when the history has no nested order trip; otherwise copies its fields one
        /// to one, except that the order status goes to Status and the driver note comes from the
        /// history's UserNote.
        /// </summary>
        public static OrderTrip ConvertHistoryToOrder(this HistoryParserOrder historyParserOrder) {
            var historyOrderTrip = historyParserOrder.HistoryOrderTrip;
            if (historyOrderTrip == null) {
                return null;
            }

            return new OrderTrip {
                ShippingMark = historyOrderTrip.ShippingMark,
                ApartmentNumber = historyOrderTrip.ApartmentNumber,
                RecvFullName = historyOrderTrip.RecvFullName,
                RecvPhone = historyOrderTrip.RecvPhone,
                GoodsTypeName = historyOrderTrip.GoodsTypeName,
                WeightName = historyOrderTrip.WeightName,
                GoodsNote = historyOrderTrip.GoodsNote,
                DebtMoney = historyOrderTrip.DebtMoney,
                GoodsPrice = historyOrderTrip.GoodsPrice,
                GoodsTypeId = historyOrderTrip.GoodsTypeId,
                ServiceName = historyOrderTrip.ServiceName,
                PaymentMethodName = historyOrderTrip.PaymentMethodName,
                DebtMoneyFee = historyOrderTrip.DebtMoneyFee,
                ServiceFee = historyOrderTrip.ServiceFee,
                ServiceId = historyOrderTrip.ServiceId,
                PaymentMethod = historyOrderTrip.PaymentMethod,
                Status = historyOrderTrip.OrderStatus,
                ReturnGoodsFee = historyOrderTrip.ReturnGoodsFee,
                DriverNote = historyParserOrder.UserNote,
                WeightValue = historyOrderTrip.WeightValue,
                WeightId = historyOrderTrip.WeightId
            };
        }

        /// <summary>
        /// Reverse of ConvertHistoryToOrder for a scheduled order: trip fields go into a nested
        /// HistoryOrderTrip, booking and address data into the parser, and vehicle, driver and
        /// promotion data only when those parts are present.
        /// </summary>
        public static HistoryParserOrder ConvertScheduleOrderToHistory(this ScheduleOrder scheduleOrder) {
            var orderTrip = scheduleOrder.OrderTrip;
            var historyOrderTrip = new HistoryOrderTrip {
                ShippingMark = orderTrip.ShippingMark,
                ApartmentNumber = orderTrip.ApartmentNumber,
                RecvFullName = orderTrip.RecvFullName,
                RecvPhone = orderTrip.RecvPhone,
                GoodsTypeName = orderTrip.GoodsTypeName,
                WeightName = orderTrip.WeightName,
                GoodsNote = orderTrip.GoodsNote,
                DebtMoney = orderTrip.DebtMoney,
                GoodsPrice = orderTrip.GoodsPrice,
                GoodsTypeId = orderTrip.GoodsTypeId,
                ServiceName = orderTrip.ServiceName,
                PaymentMethodName = orderTrip.PaymentMethodName,
                DebtMoneyFee = orderTrip.DebtMoneyFee,
                ServiceFee = orderTrip.ServiceFee,
                ServiceId = orderTrip.ServiceId,
                PaymentMethod = orderTrip.PaymentMethod,
                OrderStatus = orderTrip.Status,
                ReturnGoodsFee = orderTrip.ReturnGoodsFee,
                WeightValue = orderTrip.WeightValue,
                WeightId = orderTrip.WeightId,
                Distance = scheduleOrder.Distance
            };
            var histoyParser = new HistoryParserOrder {
                BookCode = scheduleOrder.BookId,
                CompanyId = scheduleOrder.CompanyId,
                BookTime = scheduleOrder.UpdateDate?.CurrentSeconds() ?? 0,
                FromAddress = scheduleOrder.SrcAddress.ToAddressInfo(),
                ToAddress = scheduleOrder.DstAddress.ToAddressInfo(),
                ToAddress2 = scheduleOrder.DstAddress2?.ToAddressInfo(),
                UserNote = scheduleOrder.Comment,
                Distance = scheduleOrder.Distance,
                HistoryOrderTrip = historyOrderTrip
            };
            if (scheduleOrder.VehicleInfo != null) {
                histoyParser.Plate = scheduleOrder.VehicleInfo.VehiclePlate;
                histoyParser.CarNo = scheduleOrder.VehicleInfo.VehicleNo;
                histoyParser.CarTypeVi = scheduleOrder.VehicleInfo.VehicleTypeName;
                // Both language variants of the car type get the same name, since the vehicle info
                // carries only one.
                histoyParser.CarTypeEn = scheduleOrder.VehicleInfo.VehicleTypeName;
                histoyParser.VehicleName = scheduleOrder.VehicleInfo.VehicleName;
                histoyParser.VehicleImage = scheduleOrder.VehicleInfo.VehicleImage;
                histoyParser.VehicleColor = scheduleOrder.VehicleInfo.VehicleColor;
                histoyParser.CarTypeId = scheduleOrder.VehicleInfo.CarType;
                histoyParser.SeatNumber = scheduleOrder.VehicleInfo.SeatNumber;
            }
            
            if (scheduleOrder.DriverInfo != null) {
                histoyParser.PhoneNumber = scheduleOrder.DriverInfo.Phone;
                histoyParser.NameDrive = scheduleOrder.DriverInfo.Name;
                histoyParser.Rating = scheduleOrder.DriverInfo.Rating;
                histoyParser.AvatarLink = scheduleOrder.DriverInfo.AvatarLink;
            }
            // Without a promotion the promo code and discount keep their defaults, so
            // GetHistoryTotalMoney subtracts nothing for it.
            if (scheduleOrder.PromotionStore != null) {
                histoyParser.PromoCode = scheduleOrder.PromotionStore.Code;
                histoyParser.Discount = scheduleOrder.PromotionStore.MoneySale;
            }
            return histoyParser;
        }

        /// <summary>
        /// Resolves the map icon for a vehicle type through the IcOnMap extension, handing it the
        /// near-bike icon.
        /// </summary>
        public static string IcOnMapDefaultBike(int type) {
            return type.IcOnMap(Images.IcBikeNear);
        }

        /// <summary>
        /// Cancelled always wins. With no order trip, a status found in DictBookStatus is used and
        /// any other falls back to Cancelled. Successful shows as successful only when the order
        /// reached FINISHED; otherwise, for example a Successful booking whose order was returned,
        /// the text and colour come from OrderUtils for the order's own status.
        /// </summary>
        public static Tuple<string, Color> ConvertStatusToViewModel(HistoryStatus historyStatus, HistoryOrderTrip orderTrip) {
            var dictStatus = DictBookStatus;
            switch (historyStatus) {
                case HistoryStatus.Cancelled:
                    return dictStatus[HistoryStatus.Cancelled];
            }

            var tuple = dictStatus.TryGet(historyStatus);
            if (orderTrip == null) {
                return tuple ?? dictStatus[HistoryStatus.Cancelled];
            }

            if (historyStatus == HistoryStatus.Successful && orderTrip.OrderStatus == OrderStatus.FINISHED) {
                return dictStatus[HistoryStatus.Successful];
            }

            var orderStatusModel = OrderUtils.GetOrderStatus(orderTrip.OrderStatus);
            return new Tuple<string, Color>(orderStatusModel.Msg, orderStatusModel.Color);
        }

        

        /// <summary>
        /// Lists fare, advance money, advance fee and the promotion shown as a minus in orange,
        /// adds the returned-goods fee only for the two returned statuses, and opens the popup
        /// without awaiting it.
        /// </summary>
        public static void ShowPriceDetailHistory(HistoryOrderTrip orderTrip, int promotion) {
            var dataSource = new List<OrderPriceDetailItem> {
                // Cước phí
                new OrderPriceDetailItem {
                    Name = orderTrip.ServiceName,
                    Value = orderTrip.ServiceFee
                },
                //Tiền tạm ứng
                new OrderPriceDetailItem {
                    Name = Strings.ConfirmOrderRecvTempMoney,
                    Value = orderTrip.DebtMoney
                },
                // Phí tiền tạm ứng
                new OrderPriceDetailItem {
                    Name = Strings.ConfirmOrderRecvTempMoneyFee,
                    Value = orderTrip.DebtMoneyFee,
                },
                // Khuyến mãi
                new OrderPriceDetailItem {
                    Name = Strings.ConfirmOrderPromotion,
                    Value = promotion,
                    IsMinus = true,
                    TextColor = Color.Orange
                },
                
            };

            // Same condition as in GetOrderHistoryTotalMoney, so the listed return fee and the
            // total stay in step.
            if (orderTrip.OrderStatus == OrderStatus.AgentReturned || orderTrip.OrderStatus == OrderStatus.RecvReturned) {
                dataSource.Add(new OrderPriceDetailItem {
                    Name = Strings.OrderReturnedFee,
                    Value = orderTrip.ReturnGoodsFee
                });
            }

            LfPopupPage.ShowAsync(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams {
                DataSource = dataSource,
                FixPrice = GetOrderHistoryTotalMoney(orderTrip, promotion)
            }));
        }

        /// <summary>
        /// The promotion only offsets fare and advance fee: with fare 30000, advance fee 5000 and
        /// promotion 50000 the first sum is -15000, clamped to 0, then advance money 200000 is
        /// added in full for 200000, plus the return fee when the order came back.
        /// </summary>
        public static int GetOrderHistoryTotalMoney(HistoryOrderTrip orderTrip, int promotion) {
            var totalMoney = orderTrip.ServiceFee + orderTrip.DebtMoneyFee - promotion;
            totalMoney = totalMoney < 0 ? 0 : totalMoney;

            totalMoney += orderTrip.DebtMoney;

            if (orderTrip.OrderStatus == OrderStatus.AgentReturned || orderTrip.OrderStatus == OrderStatus.RecvReturned) {
                totalMoney += orderTrip.ReturnGoodsFee;
            }

            return totalMoney;
        }

        /// <summary>
        /// Transport 40000 plus waiting 5000 minus discount 50000 gives -5000, clamped to 0, and
        /// the addition fee of 8000 is added afterwards, giving 8000, so the discount never eats
        /// into the surcharge.
        /// </summary>
        public static int GetHistoryTotalMoney(this HistoryParserOrder history) {
            var totalMoney = history.TransportFee + history.WaitingFee - history.Discount;
            totalMoney = totalMoney > 0 ? totalMoney : 0;

            totalMoney += history.AdditionFee;

            return totalMoney;
        }

        /// <summary>
        /// Callers can't await this async void method. The items come from the model's own fee
        /// fields while the total reads the nested HistoryParserOrder, so both must hold the same
        /// values for the popup to agree.
        /// </summary>
        public static async void ShowFeeDetail(this HistoryModel history) {
            var dataSource = new List<OrderPriceDetailItem> {
                // Cước phí
                new OrderPriceDetailItem {
                    Name = Strings.FareTotalLabel,
                    Value = history.TransportFee
                },
                //Phí chờ
                new OrderPriceDetailItem {
                    Name = Strings.FareWaitLabel,
                    Value = history.WaitingFee
                },
                // Phụ thu
                new OrderPriceDetailItem {
                    Name = Strings.FareExtendLabel,
                    Value = history.AdditionFee
                },
                // Khuyến mãi
                new OrderPriceDetailItem {
                    Name = Strings.FareSaleLabel,
                    Value = history.Discount,
                    IsMinus = true
                },
                
            };

            await LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams {
                DataSource = dataSource,
                FixPrice = history.HistoryParserOrder.GetHistoryTotalMoney()
            }));
        }

        /// <summary>
        /// Chooses by seat count from the vehicle id: 2 seats gives the motorbike icon from the
        /// core resources, any other count the business car icon; the Images alias at the top
        /// points at the business set.
        /// </summary>
        public static string GetIconByHistory(int vehicleId) {
            var seatNumber = vehicleId.GetSeatNumber();
            if (seatNumber == 2) {
                return Shared.Core.Resources.Images.IcMotorbikeType;
            }
            return Images.IcHistoryCar;
        }
    }
}
