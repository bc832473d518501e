/*
 * Static helpers for delivery orders. They map order statuses to display text and colors, compute
 * and show the booked order's price breakdown, open the driver ETA popup, convert vehicle price
 * records between the V2 and V3 shapes, and submit a batch of scheduled orders to the server. Most
 * helpers read the session's active booking through SessionStore, so they reflect whichever
 * booking is current when called. SendInitMultiTrip saves unsaved orders locally, sends them in
 * one request, then writes the server's status and order code back onto each order matched by
 * BookId. The final predicates read the group status that this write-back sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Model;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using DoubleExtender = Shared.Core.Extender.DoubleExtender;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Branch.Delivery
{
    public static class OrderUtils
    {
        /// <summary>
        /// Read on every access rather than cached, so it always follows the session's current
        /// booking.
        /// </summary>
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        // Order status

        public static readonly Dictionary<OrderStatus, OrderStatusModel> DictOrderStatus = new Dictionary<OrderStatus, OrderStatusModel>
        {
            { OrderStatus.None, new OrderStatusModel(OrderStatus.None, Strings.OrderStatusNone, Colors.Second) },
            { OrderStatus.System, new OrderStatusModel(OrderStatus.System, Strings.SystemReceivedOrder, Color.Orange)},
            { OrderStatus.Receive, new OrderStatusModel(OrderStatus.Receive, Strings.DriverReceivedOrder, Color.Orange)},
            { OrderStatus.DriverReceived, new OrderStatusModel(OrderStatus.DriverReceived, Strings.OrderStatusDriverReceived, Color.Orange)},
            { OrderStatus.Delivering, new OrderStatusModel(OrderStatus.Delivering, Strings.OrderStatusDelivering, Color.Orange)},
            { OrderStatus.DeliveringOnTheWay, new OrderStatusModel(OrderStatus.DeliveringOnTheWay, Strings.OrderStatusDelivering, Color.Orange)},
            { OrderStatus.Done, new OrderStatusModel(OrderStatus.Done, Strings.StatusSuccessful, Colors.Primary)},
            { OrderStatus.Returning, new OrderStatusModel(OrderStatus.Returning, Strings.OrderStatusReturning, Color.Brown)},
            { OrderStatus.Returned, new OrderStatusModel(OrderStatus.Returned, Strings.OrderStatusReturned, Color.Brown)},
            { OrderStatus.SystemReceiveWhenMoveToOtherTrip, new OrderStatusModel(OrderStatus.SystemReceiveWhenMoveToOtherTrip, Strings.SystemReceivedOrder, Color.Orange)},
            { OrderStatus.DriverCancel, new OrderStatusModel(OrderStatus.DriverCancel, Strings.OrderStatusDriverCancel, Color.Red)},
        };

        /// <summary>
        /// Differs from DictOrderStatus: DeliveringOnTheWay maps to the driver-received text here.
        /// There is no SystemReceiveWhenMoveToOtherTrip key, so a direct indexer lookup with that
        /// status throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<OrderStatus, string> OrderStatusAlertComplete = new Dictionary<OrderStatus, string>
        {
            { OrderStatus.None, Strings.OrderStatusNone},
            { OrderStatus.System, Strings.SystemReceivedOrder},
            { OrderStatus.Receive, Strings.DriverReceivedOrder},
            { OrderStatus.DriverReceived, Strings.OrderStatusDriverReceived},
            { OrderStatus.DeliveringOnTheWay, Strings.OrderStatusDriverReceived},
            { OrderStatus.Delivering, Strings.OrderStatusDelivering},
            { OrderStatus.Done, Strings.StatusSuccessful},
            { OrderStatus.Returning, Strings.OrderStatusReturning},
            { OrderStatus.Returned, Strings.OrderStatusReturned},
            { OrderStatus.DriverCancel, Strings.OrderStatusDriverCancel},
        };

        /// <summary>
        /// Unknown statuses fall back to the None entry whenever TryGet yields null, so callers get
        /// a non-null model for any status.
        /// </summary>
        public static OrderStatusModel GetOrderStatus(OrderStatus status)
        {
            return DictOrderStatus.TryGet(status) ?? DictOrderStatus[OrderStatus.None];
        }

        /// <summary>
        /// Shows four rows: service fee, debt-money fee, debt money, and a promotion discount drawn
        /// as a minus in orange. The discount is 0 when the session booking has no promotion. The
        /// discount comes from the session's PromotionStore, not from orderTrip.
        /// </summary>
        public static void ShowPriceDetail(this OrderTrip orderTrip)
        {
            var dataSource = new List<OrderPriceDetailItem>
            {
                new OrderPriceDetailItem
                {
                    Name = orderTrip.ServiceName,
                    Value = orderTrip.ServiceFee
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderRecvTempMoneyFee,
                    Value = orderTrip.DebtMoneyFee
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderRecvTempMoney,
                    Value = orderTrip.DebtMoney
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderPromotion,
                    Value = ActiveBooked.PromotionStore?.MoneySale ?? 0,
                    IsMinus = true,
                    TextColor = Color.Orange
                }
            };
            // FixPrice is computed by GetTotalMoney, which clamps after the discount, so it can
            // differ from a plain sum of the rows shown.
            LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams
            {
                DataSource = dataSource,
                FixPrice = GetTotalMoney(orderTrip, ActiveBooked.PromotionStore)
            }));
        }

        /// <summary>
        /// Amount the sender pays. It is nonzero only when the payer group is Sender and
        /// SenderPayment is positive. A null trip, another payer group, or a zero or negative
        /// amount all give 0.
        /// </summary>
        public static int GetDeliverPayment(this OrderTrip orderTrip)
        {
            if (orderTrip == null) return 0;
            if (orderTrip.PaymentGroupType == PaymentGroupTypeEnum.Sender && orderTrip.SenderPayment > 0)
            {
                return orderTrip.SenderPayment;
            }
            return 0;
        }

        /// <summary>
        /// The promotion only reduces the fees, never the debt money. Example: ServiceFee 20000
        /// plus DebtMoneyFee 5000, minus MoneySale 30000, gives -5000. That is clamped to 0, then
        /// DebtMoney 100000 is added, for a total of 100000.
        /// </summary>
        public static int GetTotalMoney(this OrderTrip orderTrip, PromotionStore promotion)
        {
            var total = orderTrip.ServiceFee + orderTrip.DebtMoneyFee;
            if (promotion != null)
            {
                total -= promotion.MoneySale;
            }

            // The clamp comes before adding DebtMoney, so a large discount cannot eat into the
            // collected amount.
            if (total < 0) total = 0;

            total += orderTrip.DebtMoney;

            return total;
        }

        /// <summary>
        /// Builds an ETA from the driver's distance and opens the detail popup. When no order trip
        /// is booked it returns without showing anything.
        /// </summary>
        public static void ShowOrderDriverInfoDetail(bool isVisibleFinish)
        {
            var trip = SessionStore.ActiveBooked;
            if (trip.OrderTrip == null) return;
            TimeDuration timeDuration;
            // True means the goods are on the way, so the ETA uses the distance from vehicle to
            // destination. Otherwise it uses the distance to the pickup point. Either way the ETA
            // is DateTime.Now plus CalcMovingTime's result in minutes.
            if (isVisibleFinish)
            {
                var driverMovingTime = BookingUtils.CalcMovingTime(BookingUtils.DistanceFromVehicleToFinishLocation(trip));
                timeDuration = new TimeDuration
                {
                    Title = Strings.EstimatedDeliveryTime,
                    DateTime = DateTime.Now.AddMinutes(driverMovingTime),
                    Status = Strings.DriverDelivering
                };
            }
            else
            {
                var driverMovingTime = BookingUtils.CalcMovingTime(BookingUtils.DistanceFromVehicleToStartLocation(trip));
                timeDuration = new TimeDuration
                {
                    Title = Strings.EstimateReceivedTime,
                    DateTime = DateTime.Now.AddMinutes(driverMovingTime),
                    Status = Strings.DriverReceiving
                };
            }
            
            LfPopupPage.Show(new OrderDriverInfoDetailPage(new OrderDetailParam
            {
                TimeDuration = timeDuration,
                BookedHistory = trip
            }));
        }

        /// <summary>
        /// Copies the shared price fields and casts the integer PromoteFormat to PromoteType.
        /// MaxPrice and DriverMaxPrice are set to 0 rather than copied. A null input gives null.
        /// </summary>
        public static VehicleWithPriceV3 ConvertVehicleWithPriceV3(this VehicleWithPriceV2 v2)
        {
            if (v2 == null) return null;
            return new VehicleWithPriceV3
            {
                Description = v2.Description,
                Price = v2.Price,
                CarType = v2.CarType,
                DebtFee = v2.DebtFee,
                DriverPrice = v2.DriverPrice,
                IncreaseStatus = v2.IncreaseStatus,
                MaxPrice = 0,
                MoneySale = v2.MoneySale,
                PercentAddition = v2.PercentAddition,
                PercentSale = v2.PercentSale,
                PriceType = v2.PriceType,
                PromoteFormat = (PromoteType)v2.PromoteFormat,
                ValueAddition = v2.ValueAddition,
                ValueSale = v2.ValueSale,
                DriverMaxPrice = 0,
                SuggestSaleCode = v2.SuggestSaleCode
            };
        }

        /// <summary>
        /// Reverse mapping that casts PromoteFormat back to int and drops MaxPrice and
        /// DriverMaxPrice. A V3 to V2 to V3 round trip therefore resets both to 0.
        /// </summary>
        public static VehicleWithPriceV2 ConvertVehicleWithPriceV2(this VehicleWithPriceV3 v3)
        {
            if (v3 == null) return null;
            return new VehicleWithPriceV2
            {
                Description = v3.Description,
                Price = v3.Price,
                CarType = v3.CarType,
                DebtFee = v3.DebtFee,
                DriverPrice = v3.DriverPrice,
                IncreaseStatus = v3.IncreaseStatus,
                MoneySale = v3.MoneySale,
                PercentAddition = v3.PercentAddition,
                PercentSale = v3.PercentSale,
                PriceType = v3.PriceType,
                PromoteFormat = (int)v3.PromoteFormat,
                ValueAddition = v3.ValueAddition,
                ValueSale = v3.ValueSale,
                SuggestSaleCode = v3.SuggestSaleCode
            };
        }

        public static ActiveBookedStore ConvertScheduleOrderToActiveBookedStore(this ScheduleOrder order)
        {
            return SessionStore.ActiveBooked;
        }
        
        /// <summary>
        /// Sends all scheduled orders in one request that carries the user's phone, password and
        /// the booking's required plates. Results are written back into the same ScheduleOrder
        /// objects before complete runs.
        /// </summary>
        public static async Task SendInitMultiTrip(List<ScheduleOrder> scheduleOrders, Action<ErrorCode, HttpResponse<InitMultiTripResponse>> error, Action<InitMultiTripResponse> complete)
        {
            var request = new InitMultiTripRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Trips = new List<InitMultiTripItem>(),
                VehiclePlates = SessionStore.ActiveBooked.RequiredPlates
            };
            foreach (var scheduleOrder in scheduleOrders)
            {
                // BookId is the key used to match response items back to orders, so each order
                // gets a GUID before it is sent.
                if (string.IsNullOrWhiteSpace(scheduleOrder.BookId))
                {
                    scheduleOrder.BookId = Guid.NewGuid().ToString();
                }
                // Orders with a non-positive Id have not been stored locally yet, so they are
                // inserted before the request is built.
                if (scheduleOrder.Id <= 0)
                {
                    ScheduleOrderDao.Insert(scheduleOrder);
                    Logger.Debug("SendInitMultiTrip Insert =>>>", scheduleOrder.Id);
                }
                var trip = new InitMultiTripItem
                {
                    BookId = scheduleOrder.BookId,
                    CompanyId = scheduleOrder.CompanyId,
                    CaughtTime = scheduleOrder.UpdateDate?.ServerCurrentSeconds() ?? 0,
                    FromAddress = new AddressInfo
                    {
                        Lat = scheduleOrder.SrcAddress.Lat,
                        Lng = scheduleOrder.SrcAddress.Lng,
                        FormattedAddress = scheduleOrder.SrcAddress.FormattedAddress,
                        Name = scheduleOrder.SrcAddress.Name
                    },
                    ToAddress = new AddressInfo
                    {
                        Lat = scheduleOrder.DstAddress.Lat,
                        Lng = scheduleOrder.DstAddress.Lng,
                        FormattedAddress = scheduleOrder.DstAddress.FormattedAddress,
                        Name = scheduleOrder.DstAddress.Name
                    },
                    CurrentLatLng = new LatLng(0, 0)
                    {
                        Latitude = (double)SessionStore.CurrentLat.Float(),
                        Longitude = (double)SessionStore.CurrentLng.Float()
                    },
                    CarType = scheduleOrder.VehicleId,
                    Comment = scheduleOrder.OrderTrip.DriverNote,
                    SaleOffCode = scheduleOrder.PromotionStore?.Code ?? string.Empty,
                    Distance = (float)scheduleOrder.Distance,
                    RouteId = scheduleOrder.RouteId,
                    OrderTrip = ConvertOrderTrip(scheduleOrder.OrderTrip),
                    IsOrderTrip = scheduleOrder.OrderTrip != null
                };
                request.Trips.Add(trip);
            }

            // The caller's error callback is handed straight to the controller. The write-back
            // below runs only in the completion path.
            await new InitMultiTripController()
                .IsWaiting(true)
                .OnSubscribe(request)
                .OnError(error)
                .OnComplete(response =>
                {
                    foreach (var scheduleOrder in scheduleOrders)
                    {
                        // Matching uses the BookId assigned in the first loop. Orders missing from
                        // the response, including all of them when Trips is null, are logged and
                        // left unchanged.
                        var responseItem = response.Trips?.FirstOrDefault(item => item.BookId == scheduleOrder.BookId);

                        if (responseItem != null)
                        {
                            scheduleOrder.OrderTrip.Status = responseItem.OrderStatus;
                            // Setting GroupStatus to System is what makes IsWaitingDriver return
                            // true for this order afterwards.
                            scheduleOrder.OrderTrip.GroupStatus = OrderGroupStatus.System;
                            scheduleOrder.OrderTrip.ShippingMark = responseItem.OrderCode;

                            // A stored order has its trip linked to the local row through
                            // BookIdRealm and updated. Otherwise the whole order is inserted.
                            if (scheduleOrder.Id > 0)
                            {
                                scheduleOrder.OrderTrip.BookIdRealm = scheduleOrder.Id;
                                OrderTripDao.Update(scheduleOrder.OrderTrip);
                                Logger.Debug("SendInitMultiTrip Update =>>>", scheduleOrder.OrderTrip);
                            }
                            else
                            {
                                ScheduleOrderDao.Insert(scheduleOrder);
                            }
                        }
                        else
                        {
                            Logger.Debug("SendInitMultiTrip không trả về thông tin book scheduleOrder.BookId =>>>", scheduleOrder.BookId);
                        }
                    }
                    // Runs after the loop regardless of how many orders matched.
                    complete?.Invoke(response);
                });
        }

        /// <summary>
        /// Maps the local trip to the request shape. RecvFullName and RecvPhone become ToName and
        /// ToPhone, ServiceFee becomes ServiceValue, and the PaymentGroupType enum is sent as its
        /// int value.
        /// </summary>
        private static NewOrderTrip ConvertOrderTrip(OrderTrip model)
        {
            if (model == null) return new NewOrderTrip();

            return new NewOrderTrip
            {
                GoodsPrice = model.GoodsPrice,
                WeightId = model.WeightId,
                GoodsNote = model.GoodsNote,
                GoodsTypeId = model.GoodsTypeId,
                DebtMoney = model.DebtMoney,
                PaymentMethod = model.PaymentMethod,
                ToName = model.RecvFullName,
                ToPhone = model.RecvPhone,
                PaymentMethodName = model.PaymentMethodName,
                PaymentGroupType = (int) model.PaymentGroupType,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceValue = model.ServiceFee,
                WeightName = model.WeightName,
                GoodsTypeName = model.GoodsTypeName,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption,
            };
        }

        /// <summary>
        /// True once the server has accepted the order, since SendInitMultiTrip sets the group
        /// status to System.
        /// </summary>
        public static bool IsWaitingDriver(this ScheduleOrder scheduleOrder)
        {
            return scheduleOrder.OrderTrip.GroupStatus == OrderGroupStatus.System;
        }

        /// <summary>
        /// Checks the group status for Unknown. IsNew checks the per-order status instead, so the
        /// two can disagree.
        /// </summary>
        public static bool IsNewGroupStatus(this ScheduleOrder scheduleOrder)
        {
            return scheduleOrder.OrderTrip.GroupStatus == OrderGroupStatus.Unknown;
        }
        /// <summary>
        /// Checks whether the order status is still None, the status that has not yet been replaced
        /// by a server response.
        /// </summary>
        public static bool IsNew(this ScheduleOrder scheduleOrder)
        {
            return scheduleOrder.OrderTrip.Status == OrderStatus.None;
        }
    }
}
