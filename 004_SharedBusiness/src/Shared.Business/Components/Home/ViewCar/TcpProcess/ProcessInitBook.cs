/*
 * Builds one booking request from the session's active booking and the current location, then
 * resends it on every tick of the inherited countdown. The request is assembled once in the
 * constructor, so the message sent on the first tick and on every later tick is the same object.
 * If the countdown ends while the booking is still marked as in progress, the user is told the
 * server could not be reached. After that dialog completes, the owning ViewCarTcpProcess cancels
 * the booking and shows the booking screen again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using VehiclePriceV3 = Shared.Connect.Tcp.Writer.VehiclePriceV3;
using Route = Shared.Business.Storage.Bo.Route;
using NewOrderTrip = Shared.Connect.Tcp.Writer.NewOrderTrip;
using RouteType = Shared.Connect.Http.Sync.JsonModel.RouteType;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    /// <summary>
    /// Process này nhận bản tin máy chủ trả về.
    /// Bản tin xác nhận đặt xe thành công: PasId unique
    /// Nếu không nhận đước bản tin sau n lần thì cho lái lại
    /// </summary> 
    public class ProcessInitBook : CountDownTimer
    {
        private readonly ViewCarTcpProcess _process;
        /// <summary>
        /// Both values are milliseconds handed to the CountDownTimer base constructor, TimeRetry
        /// first. OnTickOverride runs the resend and OnFinishOverride handles the end of the
        /// countdown.
        /// </summary>
        private const int TimeoutRetrySent = 10000;
        private const int TimeRetry = 60000;
        private readonly InitBookMessage1209 _bookMessage1209;
        /// <summary>
        /// Field initializers run before the constructor body, so this reference to the session's
        /// active booking is already set when the constructor calls InitBookMessage.
        /// </summary>
        private readonly ActiveBookedStore _activeBooked = SessionStore.ActiveBooked;

        public ProcessInitBook(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            _process = process;
            // The request is frozen here. Changes made to the active booking after construction
            // are not seen by the ticks, which keep sending this instance.
            _bookMessage1209 = InitBookMessage();
        }

        /// <summary>
        /// Copies fields from the active booking, the session user and the current coordinates into
        /// one request. Optional parts are replaced by empty objects rather than left null, except
        /// ChildPrices, ChildPricesV3 and UtilitiesV2.
        /// </summary>
        private InitBookMessage1209 InitBookMessage()
        {
            Logger.Debug("InitBookMessage = ", $"OldBookId = {_activeBooked.OldBookId}");
            Logger.Debug("InitBookMessage _activeBooked.BookTripType= ", $"{_activeBooked.BookTripType}");
            // SrcAddress and SessionStore.User are read without null checks, so both must be set
            // before construction. A missing region, company or vehicle type sends 0. A negative
            // DistanceAb is clamped, for example -3.5 becomes 0. Plates fall back to a new empty
            // list when VehicleInfo is null or its list is empty. The promotion code is sent only
            // when IsValidPromotion passes, otherwise an empty string. The (byte) casts keep only
            // the low 8 bits in the default unchecked context. A null UtilitiesServices makes the
            // whole UtilitiesV2 chain null.
            var message = new InitBookMessage1209
            {
                CompanyKey = _activeBooked.ActiveRegion?.Company?.CompanyKey ?? 0,
                CaughtTime = _activeBooked.CaughtTime.ServerCurrentSeconds(),
                FromAddress = new InitBookAddress
                {
                    Lat = _activeBooked.SrcAddress.Lat.Float5Dot(),
                    Lng = _activeBooked.SrcAddress.Lng.Float5Dot(),
                    FormattedAddress = _activeBooked.SrcAddress.FormattedAddress,
                    Name = _activeBooked.SrcAddress.GetOriginalName()
                },
                Lat = SessionStore.CurrentLat.Float(),
                Lng = SessionStore.CurrentLng.Float(),
                Phone = SessionStore.User.Phone,
                CountCar = (byte)_activeBooked.CountCar,
                CarType = _activeBooked.VehicleType?.VehicleId ?? 0,
                IsReceivedCall = _activeBooked.IsReceiveCall,
                Comment = _activeBooked.Comment,
                Promotion = _activeBooked.IsValidPromotion() ? _activeBooked.PromotionStore.Code : string.Empty,
                FavComp = _process.GetFavCompany(),
                BlockComp = new List<int>(1),
                VehiclePlates = (_activeBooked.VehicleInfo != null && !_activeBooked.VehicleInfo.LstVehiclePlates.Empty()) ? _activeBooked.VehicleInfo.LstVehiclePlates : new List<string>(1),
                BookTripType = (byte)_activeBooked.BookTripType,
                SearchOption = (byte)SearchOption.SearchViewCar,
                OldBookId = string.IsNullOrWhiteSpace(_activeBooked.OldBookId) ? "00000000-0000-0000-0000-000000000000" : _activeBooked.OldBookId,
                Distance = (float)(_activeBooked.DistanceAb < 0 ? 0 : _activeBooked.DistanceAb),
                ChildPrices = GetVehiclesInRoute(),
                IsOrderTrip = _activeBooked.IsGoodsOrderTrip,
                NewOrderTrip =  ConvertOrderTrip(_activeBooked.OrderTrip),
                ChildPricesV3 = GetVehiclesInRouteV3(),
                RequiredPlates = _activeBooked.RequiredPlates,
                Utilities = new List<int>(),
                UtilitiesV2 = _activeBooked.UtilitiesServices?.Select(
                    service => new InitBookUtilitiesV2
                    {
                        Id = service.ServerId,
                        Amount = service.Amount,
                        TotalPrice = service.TotalPrice,
                        UtilityPrice = service.Price
                    }).ToList(),
                JsonOption = new InitBookJson
                {
                    RqId = _activeBooked.RqIdFromCalcPrice
                }.ToJsonString()
            };

            // With no other passenger, a default InitBookOtherUser is still attached, so the field
            // is never null. Its Name falls back to an empty string when missing.
            if (_activeBooked.OtherUser != null)
            {
                message.OtherUser = new InitBookOtherUser
                {
                    IsEnable = true,
                    Name = _activeBooked.OtherUser.Name ?? string.Empty,
                    IsPay = _activeBooked.OtherUser.IsPayWithCard,
                    Phone = _activeBooked.OtherUser.Phone,
                    CardIssuerName = _activeBooked.ActiveRegion?.Company?.Name
                };
            }
            else
            {
                message.OtherUser = new InitBookOtherUser();
            }

            // Both destinations follow the same rule. A missing address is sent as an empty
            // InitBookAddress, not null.
            if (_activeBooked.DstAddress != null)
            {
                message.ToAddress = new InitBookAddress
                {
                    Lat = _activeBooked.DstAddress.Lat.Float5Dot(),
                    Lng = _activeBooked.DstAddress.Lng.Float5Dot(),
                    FormattedAddress = _activeBooked.DstAddress.FormattedAddress,
                    Name = _activeBooked.DstAddress.GetOriginalName()
                };
            }
            else
            {
                message.ToAddress = new InitBookAddress();
            }

            if (_activeBooked.DstAddress2 != null)
            {
                message.ToAddress2 = new InitBookAddress
                {
                    Lat = _activeBooked.DstAddress2.Lat.Float5Dot(),
                    Lng = _activeBooked.DstAddress2.Lng.Float5Dot(),
                    FormattedAddress = _activeBooked.DstAddress2.FormattedAddress,
                    Name = _activeBooked.DstAddress2.GetOriginalName()
                };
            }
            else
            {
                message.ToAddress2 = new InitBookAddress();
            }

            // One int carries two values. The route type is copied into the (0, 4) slot, and the
            // landmark geo type or the default map view type goes into the (4, 4) slot. Without a
            // route, RouteId is 0 and the Ca24 route type is used.
            var routeType = 0;
            if (_activeBooked.Route != null)
            {
                message.RouteId = _activeBooked.Route.RouteId;
                routeType = BitUtils.Copy(new Tuple<int, int>(0, 4), routeType, (byte)_activeBooked.Route.RouteType);
            }
            else
            {
                message.RouteId = 0;
                routeType = BitUtils.Copy(new Tuple<int, int>(0, 4), routeType, (byte)RouteType.Ca24);
            }

            // GetLandmark is called twice. Both it and its LandmarkOption must be non-null to use
            // the geo type.
            if (_activeBooked.GetLandmark() != null && _activeBooked.GetLandmark().LandmarkOption != null)
            {
                routeType = BitUtils.Copy(new Tuple<int, int>(4, 4), routeType,
                    (int)_activeBooked.GetLandmark().LandmarkOption.GeoType);
            }
            else
            {
                routeType = BitUtils.Copy(new Tuple<int, int>(4, 4), routeType, (int)ViewType.ViewTypeMapDefault);
            }

            // The two packed slots are narrowed into the single byte the message carries.
            message.RouteType = (byte)routeType;


            // The list is always created, even when it stays empty. Each price increase of each
            // car type becomes one entry tagged with that car type. For example, one car type with
            // two increases plus another with one gives three entries.
            message.IncreaseItems = new List<InitPriceIncreaseItem>();
            if (!_activeBooked.CarTypeIncreasePrices.Empty())
            {
                foreach (var carTypeItem in _activeBooked.CarTypeIncreasePrices)
                {
                    if (!carTypeItem.PriceIncreases.Empty())
                    {
                        foreach (var increaseItem in carTypeItem.PriceIncreases)
                        {
                            message.IncreaseItems.Add(new InitPriceIncreaseItem
                            {
                                CarType = carTypeItem.CarType,
                                IncreaseGroup = (int)increaseItem.IncreaseGroup,
                                IncreaseMoney = increaseItem.IncreaseMoney,
                                IncreasePercent = increaseItem.IncreasePercent,
                                IncreaseType = (int)increaseItem.IncreaseType
                            });
                        }
                    }
                }
            }

            return message;
        }

        /// <summary>
        /// A null order trip yields a default NewOrderTrip, so the message field is never null.
        /// Otherwise most fields are copied as they are, with a few renamed: RecvFullName becomes
        /// ToName, RecvPhone becomes ToPhone and ServiceFee becomes ServiceValue. PaymentMethodName
        /// is reduced with GetVi and the payment group enum is sent as an int.
        /// </summary>
        private static NewOrderTrip ConvertOrderTrip(Storage.Bo.OrderTrip model)
        {
            if(model == null)
                return new NewOrderTrip();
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
                PaymentMethodName = model.PaymentMethodName.GetVi(),
                PaymentGroupType = (int)model.PaymentGroupType,
                ApartmentNumber = model.ApartmentNumber,
                ServiceId = model.ServiceId,
                ServiceName = model.ServiceName,
                ServiceValue = model.ServiceFee,
                WeightName = model.WeightName,
                GoodsTypeName = model.GoodsTypeName,
                DebtMoneyFee = model.DebtMoneyFee,
                WeightValue = model.WeightValue,
                OrderOption = model.OrderOption
            };
        }

        /// <summary>
        /// Precomputed child prices take priority and are converted through UiUtils. Without them
        /// the route's vehicle types are used, and with no route either the method returns null.
        /// </summary>
        private List<VehicleWithPrice> GetVehiclesInRoute()
        {
            if (_activeBooked.ChildPrices != null && _activeBooked.ChildPrices.Count > 0)
            {
                return UiUtils.VehicleWithPriceV2ToVehicleWithPrice(_activeBooked.ChildPrices);
            }

            Route route = _activeBooked.Route;
            if (route == null)
            {
                return null;
            }

            // Route fallback: one entry per vehicle type in the route, with every price field 0.
            // Route.VehicleTypes is enumerated directly, so it must not be null when a route
            // exists.
            return route.VehicleTypes.Select(item => new VehicleWithPrice
            {
                CarType = item.VehicleId,
                Price = 0,
                PriceType = 0,
                PriceDriver = 0
            }).ToList();
        }
        /// <summary>
        /// Same order of choice as GetVehiclesInRoute, but builds the V3 shape. Child prices are
        /// mapped here directly, PercentSale goes to PercentSaleOff and PromoteFormat is narrowed
        /// to a byte. The route fallback sets only CarType and leaves every other field at its
        /// default.
        /// </summary>
        private List<VehiclePriceV3> GetVehiclesInRouteV3()
        {
            if (_activeBooked.ChildPrices != null && _activeBooked.ChildPrices.Count > 0)
            {
                return _activeBooked.ChildPrices.Select(item => new VehiclePriceV3()
                {
                    CarType = item.CarType,
                    Price = item.Price,
                    PriceType = item.PriceType,
                    DriverPrice = item.DriverPrice,
                    MoneySale = item.MoneySale,
                    PercentSaleOff = item.PercentSale,
                    PromoteFormat = (byte)item.PromoteFormat
                }).ToList();
            }

            Route route = _activeBooked.Route;
            if (route == null)
            {
                return null;
            }

            return route.VehicleTypes.Select(item => new VehiclePriceV3()
            {
                CarType = item.VehicleId
            }).ToList();
        }

        /// <summary>
        /// Gửi bản tin khởi tạo liên tục - Nhận được bản tin tìm thấy xe và tự hủy
        /// </summary>
        public override void OnTickOverride(long millis)
        {
            // Sends without waiting for a reply. Per the summary, resending stops once the
            // car-found reply ends this countdown.
            _process.SendMessageNoWait(_bookMessage1209);
        }

        /// <summary>
        /// async void, so the caller does not wait for the dialog. Any exception here is not
        /// returned to the code that raised the finish.
        /// </summary>
        public override async void OnFinishOverride()
        {
            Logger.Debug("ProcessInitBook OnFinishOverride IsBooking = " + _activeBooked.IsBooking);
            // If the booking already ended or was cancelled elsewhere, the timeout is ignored.
            if (!_activeBooked.IsBooking) return;
            // Awaiting the dialog means the booking is cancelled and the screen switched only
            // after the message has been shown.
            await UnitDialog.Get().SetMessage(Strings.NotConnectedServerRetryBook).Show();

            _process.UpdateCancelBook();
            _process.ShowBookTaxiFragmentByCancel();
        }
    }
}
