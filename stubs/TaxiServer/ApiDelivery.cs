// Stand-in for the taxi back end: delivery orders (the order data, multi-trips and their course, the sender's payment of a single order over TCP).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;

namespace TaxiServer
{
    public partial class Server
    {
        /// <summary>
        /// ORDER_CONFIG's isMultiOrder: orders gathered in a cart and booked together as a multi-trip (true),
        /// or one order booked at a time as a trip over TCP (false).
        /// </summary>
        public bool MultiOrder { get; set; } = true;

        /// <summary>
        /// The orders booked as multi-trips, by their BookId.
        /// </summary>
        public ConcurrentDictionary<string, Order> Orders { get; } = new ConcurrentDictionary<string, Order>();

        /// <summary>
        /// The order carried by a single trip booked over TCP (InitBookMessage1209), by the trip's BookId.
        /// </summary>
        private readonly ConcurrentDictionary<string, Shared.Connect.Tcp.Writer.NewOrderTrip> _tripOrders = new ConcurrentDictionary<string, Shared.Connect.Tcp.Writer.NewOrderTrip>();

        /// <summary>
        /// The delivery route, offered under the themes whose home is a dashboard listing the routes.
        /// </summary>
        private IEnumerable<object> DeliveryRoutes() => AppTheme is int theme && (theme & 2) != 0
            ? new[] { new { Id = 3, Code = "GIAOHANG", Name = "Giao hàng", LandmarkId = 1, Stt = 3, CompanyId = State.Companies[0].Id, Type = "Delivery", ExtendJson = JsonConvert.SerializeObject(new { ActionType = "Delivery" }) } }
            : Array.Empty<object>();

        private IEnumerable<object> DeliveryRouteVehicles() => DeliveryRoutes().Any()
            ? State.VehicleTypes.Select(v => new { Id = 20 + v.Id, RouteId = 3, VehicleId = v.Id, Stt = v.Id, IsDefault = v.Id == 1, CompanyIds = State.Companies[0].Id.ToString() })
            : Array.Empty<object>();

        public bool IsRunning => _http?.IsListening == true;

        private object OrderSetting() => Setting("ORDER_CONFIG", JsonConvert.SerializeObject(new { isMultiOrder = MultiOrder, weight = 1 }), "Json");

        private void RegisterDelivery()
        {
            On("OrderDataSyncV2", c => new
            {
                WeightTypes = new[] { (1, 0f, 5f, 0), (2, 5f, 20f, 10000), (3, 20f, 50f, 25000) }
                    .Select(w => new { Id = w.Item1, MinWeight = w.Item2, MaxWeight = w.Item3, Weight = $"{w.Item2:0}-{w.Item3:0} kg", Surcharge = w.Item4, WeightFeeType = 1 }).ToList(),
                PaymentTypes = new[]
                {
                    new { Id = 1, PaymentType = "Người gửi trả tiền", GroupType = PaymentGroupTypeEnum.Sender },
                    new { Id = 2, PaymentType = "Người nhận trả tiền", GroupType = PaymentGroupTypeEnum.CashMoney },
                }.ToList(),
                GoodsTypes = new[] { ("Tài liệu", 0), ("Thực phẩm", 5000), ("Hàng dễ vỡ", 10000) }.Select((g, i) => new { Id = i + 1, GoodsType = g.Item1, Surcharge = g.Item2 }).ToList(),
                MoneyTempFee = 5000,
            });
            On("InitMultiTrip", c =>
            {
                var account = State.FindAccount(c.Str("Mobile"));
                var trips = c.Request["Trips"] as JArray;
                if (account == null || trips == null || trips.Count == 0)
                {
                    return new Fail(account == null ? "Không tìm thấy tài khoản" : "Không có đơn hàng");
                }

                var multiTrip = new MultiTrip(this, "MT" + State.NextId());
                foreach (var trip in trips.OfType<JObject>())
                {
                    var fee = (int?)trip["OrderTrip"]?["ServiceValue"] ?? 0;
                    var code = State.FindSaleOff((string)trip["SaleOffCode"])?.Code;
                    var order = new Order
                    {
                        BookId = (string)trip["BookId"], Code = "DH" + State.NextId(), Phone = account.Phone, MultiTrip = multiTrip,
                        From = Point(trip["FromAddress"]), To = Point(trip["ToAddress"]), ToName = (string)trip["OrderTrip"]?["ToName"], ToPhone = (string)trip["OrderTrip"]?["ToPhone"],
                        Fee = fee, SaleOffCode = code, Discount = State.Discount(code, fee), Request = trip,
                    };
                    multiTrip.Orders.Add(order);
                    Orders[order.BookId] = order;
                }

                Log($"multi-trip {multiTrip.Id}: {account.Phone}, {multiTrip.Orders.Count} orders: " + string.Join(", ", multiTrip.Orders.Select(o => $"{o.Code} to {o.ToName} {o.ToPhone} ({o.Fee - o.Discount} đ)")));
                multiTrip.Begin();
                return new { BookState = multiTrip.Orders.Select(o => new { o.BookId, Msg = "Đã nhận đơn hàng", OrderStatus = o.Status, OrderCode = o.Code, OrderStatusText = o.StatusText, OrderGroupStatus = o.Group }).ToList() };
            });
            On("GetMultiTripStatus", c => MultiTripStatus(c, null));
            On("UpdateMultiTripStatus", c => MultiTripStatus(c, (order, item) => order.MultiTrip.Update(order, (OrderStatus)((int?)item["OrderState"] ?? 0), (string)item["Comment"])));
        }

        /// <summary>
        /// The status of the account's orders the request names (after the customer's update, when there is one).
        /// </summary>
        private object MultiTripStatus(Call c, Action<Order, JObject> update)
        {
            var phone = State.FindAccount(c.Str("Mobile"))?.Phone;
            var found = (c.Request["Trips"] as JArray ?? new JArray()).OfType<JObject>()
                .Select(item => (Order: Orders.TryGetValue((string)item["BookId"] ?? string.Empty, out var o) && o.Phone == phone ? o : null, Item: item))
                .Where(f => f.Order != null).ToList();
            found.ForEach(f => update?.Invoke(f.Order, f.Item));
            var car = found.Select(f => f.Order.MultiTrip).FirstOrDefault(m => m.Driver != null);
            return new
            {
                Trips = found.Select(f => f.Order).Select(o => new
                {
                    o.BookId, OrderCode = o.Code, OrderState = o.Status, OrderStatusText = o.StatusText, OrderGroupStatus = o.Group,
                    DriverInfo = o.MultiTrip.Driver == null ? null : new { DriverName = o.MultiTrip.Driver.Name, DriverMobile = o.MultiTrip.Driver.Phone, o.MultiTrip.Driver.Rating, DriverCode = o.MultiTrip.Driver.Code },
                    VehicleInfo = o.MultiTrip.Driver == null ? null : new { VehiclePlate = o.MultiTrip.Driver.Plate, PrivateCode = o.MultiTrip.Driver.CarNo, SCarType = 1, VehicleType = o.MultiTrip.Driver.Vehicle, VehicleName = State.VehicleType(1).Name, Color = o.MultiTrip.Driver.Color, Seat = (byte)State.VehicleType(1).Seat },
                    Lat = (float)o.MultiTrip.CarLat, Lng = (float)o.MultiTrip.CarLng,
                }).ToList(),
                Lat = car?.CarLat ?? 0,
                Lng = car?.CarLng ?? 0,
            };
        }

        /// <summary>
        /// A console command on the newest running multi-trip, when it is newer than the running taxi trip; null otherwise.
        /// </summary>
        private string DeliveryCommand(string word)
        {
            var multiTrip = Orders.Values.Select(o => o.MultiTrip).Where(m => !m.IsOver).OrderByDescending(m => m.Created).FirstOrDefault();
            var trip = State.Trips.Values.Where(t => !t.IsOver).OrderByDescending(t => t.Created).FirstOrDefault();
            if (multiTrip == null || trip != null && trip.Created > multiTrip.Created)
            {
                return null;
            }

            return word switch
            {
                "next" => multiTrip.Next(),
                "pickup" => multiTrip.To(OrderStatus.AcceptedDeliveryGoods),
                "done" => multiTrip.To(OrderStatus.Done),
                "cancel" => multiTrip.To(OrderStatus.TripedCanceled),
                "nocar" => multiTrip.To(OrderStatus.New),
                _ => null,
            };
        }

        /// <summary>
        /// A single trip booked over TCP with an order (IsOrderTrip): kept, so that its pick-up tells the sender's payment.
        /// </summary>
        public void OrderBooked(Trip trip, InitBookMessage1209 init)
        {
            if (init.IsOrderTrip && init.NewOrderTrip != null)
            {
                _tripOrders[trip.BookId] = init.NewOrderTrip;
                Log($"trip {trip.BookId}: order to {init.NewOrderTrip.ToName} {init.NewOrderTrip.ToPhone}, {init.NewOrderTrip.GoodsTypeName}, {init.NewOrderTrip.WeightValue} kg");
            }
        }

        /// <summary>
        /// The goods are picked up: a sender who pays is told the amount paid (OrderTripMessage2118; the app answers 1218).
        /// </summary>
        public void OrderPickedUp(Trip trip)
        {
            if (_tripOrders.TryGetValue(trip.BookId, out var order) && order.PaymentGroupType == (int)PaymentGroupTypeEnum.Sender)
            {
                trip.Session?.Send(new OrderTripMessage2118 { BookId = trip.BookId, SenderPayment = Math.Max(0, trip.Price - trip.Discount) + order.DebtMoneyFee });
            }
        }

        /// <summary>
        /// The phone's orders that are over, booked on the days from first to last (exclusive): those of multi-trips and
        /// single trips carrying an order, as history items with their order (HistoryOrderTrip), newest first.
        /// </summary>
        private List<JObject> OrderHistory(string phone, DateTime first, DateTime last)
        {
            JObject OrderTrip(JToken order, OrderStatus status, string mark)
            {
                var item = order as JObject ?? JObject.FromObject(order ?? new object());
                item["Price"] = item["GoodsPrice"];
                item["OrderStatus"] = (int)status;
                item["ShippingMark"] = mark;
                return item;
            }

            var multi = Orders.Values.Where(o => o.Phone == phone && o.Group == OrderGroupStatus.Completed).Select(o =>
            {
                var driver = o.MultiTrip.Driver;
                var company = State.Company((int?)o.Request["CompanyId"] ?? 0);
                var vehicle = State.VehicleType((int?)o.Request["CarType"] ?? 0);
                return (o.MultiTrip.Created, Item: JObject.FromObject(new
                {
                    BookCode = o.BookId, CompanyId = company.Id, CompanyName = company.Name, CarTypeId = vehicle.Id, CarTypeVi = vehicle.Name, CarTypeEn = vehicle.Name,
                    CreatedTime = new DateTimeOffset(o.MultiTrip.Created).ToUnixTimeSeconds(), BookTime = new DateTimeOffset(o.MultiTrip.Created).ToUnixTimeSeconds(),
                    FromAddress = o.Request["FromAddress"], ToAddress = o.Request["ToAddress"], UserNote = o.Comment,
                    Status = o.Status == OrderStatus.Done ? "Success" : "Fail", NameDrive = driver?.Name, driver?.Plate, driver?.CarNo, PhoneNumber = driver?.Phone,
                    TransportFee = o.Status == OrderStatus.Done ? o.Fee : 0, Discount = o.Status == OrderStatus.Done ? o.Discount : 0, HistoryOrderTrip = OrderTrip(o.Request["OrderTrip"]?.DeepClone(), o.Status, o.Code),
                }));
            });
            var single = State.History(phone).Where(t => t.IsOver && _tripOrders.ContainsKey(t.BookId)).Select(t =>
            {
                var item = JObject.FromObject(HistoryItem(t));
                item["HistoryOrderTrip"] = OrderTrip(JObject.FromObject(_tripOrders[t.BookId]), t.IsDone ? OrderStatus.Done : OrderStatus.TripedCanceled, "DH" + t.BookId.Substring(2));
                return (t.Created, Item: item);
            });
            return multi.Concat(single).Where(o => o.Created >= first && o.Created < last).OrderByDescending(o => o.Created).Select(o => o.Item).ToList();
        }
    }

    /// <summary>
    /// One order of a multi-trip: its code, its receiver and its status.
    /// </summary>
    public class Order
    {
        public string BookId { get; set; }

        public string Code { get; set; }

        public string Phone { get; set; }

        public MultiTrip MultiTrip { get; set; }

        public (double Lat, double Lng) From { get; set; }

        public (double Lat, double Lng) To { get; set; }

        public string ToName { get; set; }

        public string ToPhone { get; set; }

        /// <summary>
        /// The order's fee before its code, its code and the money the code takes off.
        /// </summary>
        public int Fee { get; set; }

        public string SaleOffCode { get; set; }

        public int Discount { get; set; }

        /// <summary>
        /// The order as booked (InitMultiTripItem): its addresses, vehicle type and goods.
        /// </summary>
        public JObject Request { get; set; }

        public OrderStatus Status { get; set; } = OrderStatus.SystemReceivedOrder;

        public string Comment { get; set; }

        public OrderGroupStatus Group => Status switch
        {
            OrderStatus.New => OrderGroupStatus.New,
            OrderStatus.SystemReceivedOrder => OrderGroupStatus.System,
            OrderStatus.Done or OrderStatus.TripedCanceled or OrderStatus.CancelledWithFee => OrderGroupStatus.Completed,
            _ => OrderGroupStatus.Processing,
        };

        public bool IsOver => Group == OrderGroupStatus.Completed || Group == OrderGroupStatus.New;

        public string StatusText => Status switch
        {
            OrderStatus.New => "Chưa có tài xế nhận đơn",
            OrderStatus.SystemReceivedOrder => "Hệ thống đã nhận đơn",
            OrderStatus.BookedTaxi => "Tài xế đang đến lấy hàng",
            OrderStatus.AcceptedDeliveryGoods => "Tài xế đã nhận hàng",
            OrderStatus.Delivering => "Đang giao hàng",
            OrderStatus.Done => "Giao hàng thành công",
            OrderStatus.TripedCanceled => "Tài xế đã hủy đơn",
            _ => "Khách hàng đã hủy đơn",
        };
    }

    /// <summary>
    /// Orders booked together (InitMultiTrip), carried by one driver: system received, driver coming, goods picked up,
    /// delivering, done; one step every StepDelay while the server plays on its own, or on the console's commands.
    /// </summary>
    public class MultiTrip
    {
        private static readonly OrderStatus[] Steps = { OrderStatus.SystemReceivedOrder, OrderStatus.BookedTaxi, OrderStatus.AcceptedDeliveryGoods, OrderStatus.Delivering, OrderStatus.Done };

        private readonly Server _server;
        private readonly object _lock = new object();

        public MultiTrip(Server server, string id)
        {
            _server = server;
            Id = id;
        }

        public string Id { get; }

        public DateTime Created { get; } = DateTime.Now;

        public List<Order> Orders { get; } = new List<Order>();

        public Driver Driver { get; private set; }

        public double CarLat { get; private set; }

        public double CarLng { get; private set; }

        public bool IsOver => Orders.All(o => o.IsOver);

        public void Begin()
        {
            Task.Run(async () =>
            {
                while (!IsOver && _server.IsRunning)
                {
                    await Task.Delay(_server.StepDelay);
                    if (_server.AutoPlay)
                    {
                        Next();
                    }
                }
            });
        }

        /// <summary>
        /// Every running order one step on.
        /// </summary>
        public string Next()
        {
            lock (_lock)
            {
                foreach (var order in Orders.Where(o => !o.IsOver))
                {
                    Move(order, Steps[Math.Min(Steps.Length - 1, Array.IndexOf(Steps, order.Status) + 1)]);
                }

                return Describe();
            }
        }

        /// <summary>
        /// Every running order to this status (console: pickup, done, cancel, nocar).
        /// </summary>
        public string To(OrderStatus status)
        {
            lock (_lock)
            {
                foreach (var order in Orders.Where(o => !o.IsOver))
                {
                    Move(order, status);
                }

                return Describe();
            }
        }

        /// <summary>
        /// The customer's update of one order (UpdateMultiTripStatus): goods handed over, delivery ended, cancelled.
        /// </summary>
        public void Update(Order order, OrderStatus status, string comment)
        {
            lock (_lock)
            {
                if (order.IsOver)
                {
                    return;
                }

                order.Comment = comment;
                Move(order, status == OrderStatus.EndDeliveryGoods ? OrderStatus.Done : status);
            }
        }

        private void Move(Order order, OrderStatus status)
        {
            if (Driver == null && status != OrderStatus.New && status != OrderStatus.TripedCanceled && status != OrderStatus.CancelledWithFee)
            {
                Driver = Driver.All[Math.Abs(Id.GetHashCode()) % Driver.All.Length];
                CarLat = order.From.Lat + 0.009;
                CarLng = order.From.Lng - 0.008;
            }

            var delivered = status == OrderStatus.Delivering || status == OrderStatus.Done;
            if (status == OrderStatus.AcceptedDeliveryGoods || delivered)
            {
                (CarLat, CarLng) = status == OrderStatus.Done ? order.To : status == OrderStatus.Delivering ? ((order.From.Lat + order.To.Lat) / 2, (order.From.Lng + order.To.Lng) / 2) : order.From;
            }

            order.Status = status;
            if (status == OrderStatus.Done && order.SaleOffCode != null)
            {
                _server.State.FindAccount(order.Phone)?.UsedSaleOffCodes.Add(order.SaleOffCode);
            }

            _server.Log($"order {order.Code} ({Id}): {order.StatusText}" + (Driver == null ? string.Empty : $", {Driver.Plate}") + (string.IsNullOrEmpty(order.Comment) ? string.Empty : $" ({order.Comment})"));
        }

        public string Describe() => $"{Id}: " + string.Join(", ", Orders.Select(o => $"{o.Code} {o.Status}")) + (Driver == null ? string.Empty : $" ({Driver.Plate} at {CarLat:0.0000},{CarLng:0.0000})");
    }
}
