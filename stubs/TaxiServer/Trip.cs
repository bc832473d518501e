// Stand-in for the taxi back end: one booking, with the server playing operator and driver (TCP 2116, 2105, 2115, 2106, 2107, 2110, 2151).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;

namespace TaxiServer
{
    public enum TripState
    {
        Searching,
        Dispatching,
        Coming,
        Arrived,
        OnBoard,
        Done,
        NoCar,
        OperatorCancelled,
        DriverMissed,
        ClientCancelled,
    }

    public class Driver
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string Plate { get; set; }

        public string CarNo { get; set; }

        public string Vehicle { get; set; }

        public string Color { get; set; }

        public float Rating { get; set; }

        public static readonly Driver[] All =
        {
            new Driver { Code = "TX0271", Name = "Nguyễn Văn An", Phone = "0912000271", Plate = "30A-271.27", CarNo = "271", Vehicle = "Toyota Vios", Color = "Trắng", Rating = 4.8f },
            new Driver { Code = "TX0358", Name = "Trần Minh Đức", Phone = "0912000358", Plate = "30G-358.58", CarNo = "358", Vehicle = "Hyundai Accent", Color = "Bạc", Rating = 4.9f },
            new Driver { Code = "TX0412", Name = "Lê Thị Hoa", Phone = "0912000412", Plate = "30E-412.12", CarNo = "412", Vehicle = "Kia Morning", Color = "Đỏ", Rating = 4.7f },
        };
    }

    public class Trip
    {
        /// <summary>
        /// Car positions sent (2115) on the way to the pick-up and again to the destination.
        /// </summary>
        public const int MoveSteps = 4;

        private readonly Server _server;
        private readonly object _lock = new object();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private int _move;

        public string BookId { get; }

        public string BillCode { get; }

        public string Phone { get; }

        public DateTime Created { get; set; } = DateTime.Now;

        public DateTime? DoneTime { get; private set; }

        public TripState Step { get; private set; } = TripState.Searching;

        public TcpSession Session { get; private set; }

        public InitBookAddress From { get; }

        public InitBookAddress To { get; }

        public int CompanyId { get; }

        public VehicleTypeInfo VehicleType { get; }

        public double Distance { get; }

        public int Price { get; }

        public int Discount { get; }

        public string SaleOffCode { get; }

        public string Comment { get; }

        public Driver Driver { get; private set; }

        public float CarLat { get; private set; }

        public float CarLng { get; private set; }

        private float _startLat;
        private float _startLng;

        public int Stars { get; set; }

        public string CancelReason { get; set; }

        public bool IsOver => Step >= TripState.Done;

        public bool IsDone => Step == TripState.Done;

        public Trip(Server server, State state, string phone, InitBookMessage1209 init)
        {
            _server = server;
            Phone = phone;
            BookId = "FN" + state.NextId();
            BillCode = "HD" + BookId.Substring(2);
            From = init.FromAddress ?? new InitBookAddress { Lat = init.Lat, Lng = init.Lng };
            To = init.ToAddress != null && (init.ToAddress.Lat != 0 || init.ToAddress.Lng != 0) ? init.ToAddress : null;
            CompanyId = state.Company(init.CompanyKey).Id;
            VehicleType = state.VehicleType(init.CarType);
            Distance = To == null ? 0 : State.Haversine(From.Lat, From.Lng, To.Lat, To.Lng);
            Price = To == null ? 0 : VehicleType.Price(Distance);
            SaleOffCode = state.FindSaleOff(init.Promotion)?.Code;
            Discount = state.Discount(SaleOffCode, Price);
            Comment = init.Comment;
        }

        public void Attach(TcpSession session)
        {
            Session = session;
        }

        public void Stop() => _stop.Cancel();

        private void Send(object message) => Session?.Send(message);

        /// <summary>
        /// Plays the trip: one step every StepDelay while the server plays on its own.
        /// </summary>
        public void Begin()
        {
            _server.Log($"trip {BookId}: {Phone}, {VehicleType.Name}, {Distance:0.0} km, {Price} đ (- {Discount})");
            Task.Run(async () =>
            {
                while (!IsOver && !_stop.IsCancellationRequested)
                {
                    try
                    {
                        await Task.Delay(_server.StepDelay, _stop.Token);
                    }
                    catch (TaskCanceledException)
                    {
                        return;
                    }

                    if (_server.AutoPlay)
                    {
                        Next();
                    }
                }
            });
        }

        public string Next()
        {
            lock (_lock)
            {
                switch (Step)
                {
                    case TripState.Searching:
                        Step = TripState.Dispatching;
                        Send(new OperatorDispatchingMessage2116 { BookId = BookId, Msg = "Tổng đài đang điều xe cho bạn" });
                        break;
                    case TripState.Dispatching:
                        AssignCar();
                        break;
                    case TripState.Coming:
                        MoveTowards(From.Lat, From.Lng);
                        if (_move >= MoveSteps)
                        {
                            Step = TripState.Arrived;
                            Send(new InviteMessage2106 { BookId = BookId });
                        }

                        break;
                    case TripState.Arrived:
                        PickUpNow();
                        break;
                    case TripState.OnBoard:
                        if (To == null)
                        {
                            Finish();
                            break;
                        }

                        MoveTowards(To.Lat, To.Lng);
                        if (_move >= MoveSteps)
                        {
                            Finish();
                        }

                        break;
                }

                return Describe();
            }
        }

        public string NoCar()
        {
            lock (_lock)
            {
                Step = TripState.NoCar;
                Send(new OperatorCancelMessage2151 { BookId = BookId, CancelType = (byte)SubStep.NOT_CAR, Retryable = true });
                return Describe();
            }
        }

        public string OperatorCancel()
        {
            lock (_lock)
            {
                var hasCar = Driver != null;
                Step = TripState.OperatorCancelled;
                Send(new OperatorCancelMessage2151
                {
                    BookId = BookId,
                    CancelType = (byte)(hasCar ? SubStep.NONE : SubStep.NOT_RESPONSE),
                    Retryable = false,
                    Message = hasCar ? $"Tài xế xe {Driver.Plate} đã hủy chuyến" : "Tổng đài đã hủy chuyến của bạn"
                });
                return Describe();
            }
        }

        public string PickUp()
        {
            lock (_lock)
            {
                if (Step < TripState.Coming)
                {
                    AssignCar();
                }

                if (Step < TripState.OnBoard)
                {
                    CarLat = From.Lat;
                    CarLng = From.Lng;
                    if (Step < TripState.Arrived)
                    {
                        Send(new InviteMessage2106 { BookId = BookId });
                    }

                    PickUpNow();
                }

                return Describe();
            }
        }

        public string Done()
        {
            lock (_lock)
            {
                if (Step < TripState.OnBoard)
                {
                    PickUp();
                }

                if (!IsOver)
                {
                    if (To != null)
                    {
                        CarLat = To.Lat;
                        CarLng = To.Lng;
                    }

                    Finish();
                }

                return Describe();
            }
        }

        public void ClientCancel(ClientCancelMessage1251 cancel)
        {
            lock (_lock)
            {
                if (!IsOver)
                {
                    CancelReason = string.IsNullOrEmpty(cancel.Msg) && !string.IsNullOrEmpty(cancel.PropertyExtension)
                        ? JsonConvert.DeserializeObject<ClientCancelPropertyExtension>(cancel.PropertyExtension)?.ReasonDes
                        : cancel.Msg;
                    Step = TripState.ClientCancelled;
                    _server.Log($"trip {BookId}: cancelled by the customer {cancel.Msg} {cancel.PropertyExtension}");
                }
            }
        }

        /// <summary>
        /// CatchCarMessage1203: the customer says they met the car (0) or not.
        /// </summary>
        public void Caught(byte state)
        {
            lock (_lock)
            {
                if (state == CatchCarMessage1203.CatchedCar && (Step == TripState.Coming || Step == TripState.Arrived))
                {
                    Step = TripState.OnBoard;
                    _move = 0;
                }
            }
        }

        public void DriverMissed()
        {
            lock (_lock)
            {
                if (!IsOver)
                {
                    Step = TripState.DriverMissed;
                }
            }
        }

        private void AssignCar()
        {
            Driver = Driver.All[Math.Abs(BookId.GetHashCode()) % Driver.All.Length];
            _startLat = From.Lat + 0.009f;
            _startLng = From.Lng - 0.008f;
            CarLat = _startLat;
            CarLng = _startLng;
            _move = 0;
            Step = TripState.Coming;
            Send(CarsInfo());
        }

        private void PickUpNow()
        {
            Step = TripState.OnBoard;
            _startLat = From.Lat;
            _startLng = From.Lng;
            _move = 0;
            Send(new CatcherUserMessage2107 { BookId = BookId });
            _server.OrderPickedUp(this);
        }

        private void MoveTowards(float lat, float lng)
        {
            _move++;
            var f = Math.Min(1f, (float)_move / MoveSteps);
            CarLat = _startLat + (lat - _startLat) * f;
            CarLng = _startLng + (lng - _startLng) * f;
            Send(new ServerViewCarMessage2115 { Lat = CarLat, Lng = CarLng, Status = (byte)(Step == TripState.OnBoard ? 2 : 1) });
        }

        private void Finish()
        {
            Step = TripState.Done;
            DoneTime = DateTime.Now;
            if (SaleOffCode != null)
            {
                _server.State.FindAccount(Phone)?.UsedSaleOffCodes.Add(SaleOffCode);
            }

            Send(new DoneInfoMessage2110 { BookId = BookId, DoneInfo = DoneInfo() });
        }

        public DoneInfo DoneInfo() => new DoneInfo
        {
            Price = Math.Max(0, Price - Discount),
            Distance = (float)Math.Round(Distance, 2),
            DoneTime = DoneTime.HasValue ? new DateTimeOffset(DoneTime.Value).ToUnixTimeMilliseconds() : 0
        };

        public CarInfoModel CarInfo() => Driver == null ? null : new CarInfoModel
        {
            CarNo = Driver.CarNo,
            VehiclePlate = Driver.Plate,
            SCarType = VehicleType.Id,
            CarType = VehicleType.Id,
            CarState = 1,
            Lat = CarLat,
            Lng = CarLng,
            CurrentLat = CarLat,
            CurrentLng = CarLng,
            VehicleColor = Driver.Color,
            VehicleName = Driver.Vehicle,
            VehicleTypeName = VehicleType.Name,
            SeatNumber = VehicleType.Seat,
            Distance = (float)Math.Round(State.Haversine(CarLat, CarLng, From.Lat, From.Lng), 2),
            Price = Price,
            DriverCode = Driver.Code,
            DriverName = Driver.Name,
            DriverPhone = Driver.Phone,
            DriverRating = Driver.Rating,
            CompanyId = CompanyId
        };

        private CarsInfoMessage2105 CarsInfo() => new CarsInfoMessage2105
        {
            BookId = BookId,
            HasCar = true,
            InfoMessages = new List<CarInfoModel> { CarInfo() },
            MoneySale = Discount,
            PercentSale = 0,
            TotalMoney = Math.Max(0, Price - Discount),
            PropertyExtension = JsonConvert.SerializeObject(new CarsInfo2105PropertyExtension { IsEstimatePrice = To != null })
        };

        /// <summary>
        /// The trip as a relogin (2108) tells it.
        /// </summary>
        public ReloginModel ReloginInfo()
        {
            var model = new ReloginModel { BookId = BookId };
            var cars = Driver == null ? null : new ReLoginCarsInfo { HasCar = true, InfoMessages = new List<CarInfoModel> { CarInfo() } };
            switch (Step)
            {
                case TripState.Searching:
                case TripState.Dispatching:
                    model.TripStep = 2;
                    model.OdList = new List<OperatorDispatchingMessage2116> { new OperatorDispatchingMessage2116 { BookId = BookId, Msg = "Tổng đài đang điều xe cho bạn" } };
                    break;
                case TripState.Coming:
                case TripState.Arrived:
                case TripState.OnBoard:
                    model.TripStep = 3;
                    model.SubStep = Step == TripState.Arrived ? 5 : Step == TripState.OnBoard ? 6 : 0;
                    model.CarInfo = cars;
                    break;
                case TripState.Done:
                    model.TripStep = 4;
                    model.CarInfo = cars;
                    model.DoneInfo = DoneInfo();
                    break;
                default:
                    model.TripStep = 127;
                    model.SubStep = (int)(Step == TripState.NoCar ? SubStep.NOT_CAR : Step == TripState.DriverMissed ? SubStep.DRIVER_MISSED : SubStep.NONE);
                    model.CancelInfo = new CancelInfo { Retryable = Step == TripState.NoCar, Message = Step == TripState.ClientCancelled ? "Bạn đã hủy chuyến" : null };
                    break;
            }

            return model;
        }

        public string Describe() => $"{BookId}: {Step}" + (Driver == null ? string.Empty : $" ({Driver.Plate} at {CarLat:0.0000},{CarLng:0.0000})");
    }
}
