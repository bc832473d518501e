// Stand-in for the taxi back end: the booking methods (price, promotions on a booking, cars nearby, route, address change, emergency).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaxiServer
{
    public partial class Server
    {
        private void RegisterBooking()
        {
            On("CheckPriceAndSaleOffCodeV5", c => Price(c, false));
            On("CheckPriceAndSaleOffCodeV6", c => Price(c, false));
            On("CheckBeforeBookOrder", c => Price(c, true));
            On("CompanyPromotionStatus", c =>
            {
                var ids = c.Request["CompanyIds"] is JArray a ? a.Select(t => (int)t).ToList() : State.Companies.Select(co => co.Id).ToList();
                var hasSaleOff = State.SaleOffs.Any(s => s.To >= DateTime.Now);
                return new
                {
                    CompanyPromotionStatusItems = ids.Select(id => new
                    {
                        CompanyId = id,
                        Status = hasSaleOff && State.Companies.Any(co => co.Id == id) ? "Active" : "Inactive"
                    }).ToList()
                };
            });
            On("CarTypeIncreaseGetByBook", c =>
            {
                var trip = State.CurrentTrip(c.Account?.Phone, c.Str("BookId"), true);
                return new { PriceIncreaseItems = new List<object>(), MovePrice = trip?.Price ?? 0 };
            });
            On("RealTimeCarInfo4", c =>
            {
                double lat = c.Dbl("CurrentLatLocation"), lng = c.Dbl("CurrentLongLocation");
                var type = c.Int("CarTypeId");
                var busy = State.Trips.Values.Where(t => !t.IsOver && t.Driver != null).Select(t => t.Driver.Plate).ToHashSet();
                var cars = Driver.All.Where(d => !busy.Contains(d.Plate)).Select((d, i) => new
                {
                    VehiclePlate = d.Plate,
                    Lat = (float)(lat + 0.004 * (i + 1) * (i % 2 == 0 ? 1 : -1)),
                    Lng = (float)(lng + 0.003 * (i + 1)),
                    Direction = 45f * i,
                    CarType = type > 0 ? type : State.VehicleTypes[i % State.VehicleTypes.Count].Id
                }).ToList();
                return new { CountNearestCar = (short)cars.Count, CarNears = cars };
            });
            On("Directions", c =>
            {
                double fLat = c.Dbl("FromLat"), fLng = c.Dbl("FromLng"), tLat = c.Dbl("ToLat"), tLng = c.Dbl("ToLng");
                var km = State.Haversine(fLat, fLng, tLat, tLng);
                return new { Distance = (int)Math.Round(km * 1000), Duration = DurationSeconds(km), Polyline = Route(fLat, fLng, tLat, tLng) };
            });
            On("CustChangeAddress", c =>
            {
                var trip = State.CurrentTrip(c.Account?.Phone, c.Str("BookId"));
                if (trip == null || trip.IsOver)
                {
                    return new { Status = false, Message = "Chuyến đi đã kết thúc" };
                }

                var to = c.Request["ToAddress"] as JObject;
                Log($"trip {trip.BookId}: destination changed to {to?["FormattedAddress"] ?? to?["Name"]} ({to?["Lat"]},{to?["Lng"]})");
                return new { Status = true, Message = "Đã gửi địa chỉ mới cho tài xế" };
            });
            On("AlertEmergency", c =>
            {
                Log($"!!! EMERGENCY from {c.Str("UserPhone")} on trip {c.Str("BookId")} at {c.Dbl("Lat")},{c.Dbl("Lng")} (type {c.Int("EmergencyType")})");
                return new { Status = true };
            });
            On("GetCancelReason", c => new { Models = State.CancelReasons.Select((r, i) => new { ReasonId = i + 1, ReasonDes = r }).ToList() });
            On("BookingScheduleCancel", c =>
            {
                var account = State.FindAccount(c.Str("Mobile"));
                var schedule = account?.Schedule;
                if (schedule != null)
                {
                    account.Schedule = null;
                }

                return new
                {
                    Status = schedule == null ? "NotFound" : "Success",
                    Message = schedule == null ? "Không tìm thấy lịch đặt xe" : "Đã hủy lịch đặt xe"
                };
            });
        }

        /// <summary>
        /// CheckPriceAndSaleOffCodeV5/V6 and CheckBeforeBookOrder: the price of each vehicle type from the distance between
        /// the request's points, the sale-off code applied, the wallet balance checked when the trip is paid by wallet.
        /// </summary>
        private object Price(Call c, bool beforeBook)
        {
            var from = Point(c.Request["FromCoordinate"]);
            var to = Point(c.Request["ToCoordinate"]);
            var hasTo = to.Lat != 0 || to.Lng != 0;
            var km = hasTo ? State.Haversine(from.Lat, from.Lng, to.Lat, to.Lng) : 0;
            var code = c.Str("SaleCode");
            var account = c.Account;
            // With no code sent, the answer is priced with the code it suggests, which the app then books with.
            var suggested = State.SaleOffs.FirstOrDefault(s => s.To >= DateTime.Now && account?.UsedSaleOffCodes.Contains(s.Code) != true)?.Code;
            var saleOff = State.FindSaleOff(string.IsNullOrWhiteSpace(code) ? suggested : code);
            var usedUp = saleOff != null && account != null && account.UsedSaleOffCodes.Contains(saleOff.Code);
            var codeOk = string.IsNullOrWhiteSpace(code) || saleOff != null && !usedUp;
            var selected = c.Int("CarTypeId");
            var prices = State.VehicleTypes.Select(v =>
            {
                var price = hasTo ? v.Price(km) : 0;
                var maxPrice = hasTo ? (int)(Math.Round(price * 1.1 / 1000) * 1000) : 0;
                var sale = codeOk && saleOff != null ? saleOff.Discount(price) : 0;
                // The passenger's price after the code ("ByPromotion"); the driver's price is the full one, struck through beside it.
                return new
                {
                    CarType = v.Id,
                    Price = price - sale,
                    MaxPrice = maxPrice - (codeOk && saleOff != null ? saleOff.Discount(maxPrice) : 0),
                    DriverPrice = price,
                    DriverMaxPrice = maxPrice,
                    MoneySale = sale,
                    PercentSale = codeOk ? saleOff?.Percent ?? 0 : 0,
                    ValueSale = sale,
                    SuggestSaleCode = suggested,
                    PromoteFormat = Math.Max(0, Enums.Value("PromoteType", saleOff?.Percent > 0 ? "Percent" : "Money")),
                    PriceType = (byte)(hasTo ? 1 : 0),
                    Description = $"{v.Name}: {km:0.0} km",
                    LowBalance = account != null && c.Bool("IsWallet") && account.Balance < price - sale,
                };
            }).ToList();
            var chosen = prices.FirstOrDefault(p => p.CarType == selected) ?? prices[0];
            var status = !codeOk ? "ErrorCardCode" : beforeBook && c.Bool("IsWallet") && chosen.LowBalance ? "NotEnoughBalance" : "OK";
            var message = !codeOk ? (usedUp ? "Bạn đã dùng mã khuyến mãi này" : "Mã khuyến mãi không hợp lệ hoặc đã hết hạn")
                : status == "NotEnoughBalance" ? "Số dư ví không đủ để thanh toán chuyến đi" : null;
            var answer = JObject.FromObject(new
            {
                SaleCodeStatus = status,
                SaleOffValue = codeOk && saleOff != null ? (saleOff.Percent > 0 ? $"{saleOff.Percent}%" : $"{saleOff.Money}") : null,
                ValueSaleOffCode = codeOk && saleOff != null ? (saleOff.Percent > 0 ? saleOff.Percent : saleOff.Money) : 0,
                PromoteCompanyIds = codeOk && saleOff != null ? string.Join(",", State.Companies.Select(co => co.Id)) : null,
                Message = message,
                Distance = (int)Math.Round(km * 1000),
                Duration = DurationSeconds(km),
                Polyline = hasTo ? Route(from.Lat, from.Lng, to.Lat, to.Lng) : null,
                Price = chosen.Price,
                MaxPrice = chosen.MaxPrice,
                Prices = prices,
                SummaryTypePrice = (byte)(hasTo ? 1 : 0),
                IsOverDistance = km > 300,
                CardBalance = (int)(account?.Balance ?? 0),
                GroupError = 0,
                CarTypeIncreasePrices = new List<object>(),
            });
            foreach (var name in beforeBook ? new[] { "CarTypeIncreasePrices" } : new[] { "CardBalance", "GroupError" })
            {
                answer.Remove(name);
            }

            return answer;
        }

        private static int DurationSeconds(double km) => (int)Math.Round(km / 25.0 * 3600);

        /// <summary>
        /// A route as an encoded polyline: the straight way cut in a few legs.
        /// </summary>
        private static string Route(double fLat, double fLng, double tLat, double tLng)
        {
            const int legs = 5;
            return Polyline.Encode(Enumerable.Range(0, legs + 1).Select(i => (fLat + (tLat - fLat) * i / legs, fLng + (tLng - fLng) * i / legs)));
        }

        /// <summary>
        /// A point as the client writes it: {"Lat","Lng"} (any case), {"Latitude","Longitude"}, [lat, lng] or "lat,lng".
        /// </summary>
        public static (double Lat, double Lng) Point(JToken token)
        {
            double D(JToken t) => t == null || t.Type == JTokenType.Null ? 0 : double.TryParse(t.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : 0;
            switch (token)
            {
                case JObject o:
                    JToken Get(params string[] names) => o.Properties().FirstOrDefault(p => names.Any(n => n.Equals(p.Name, StringComparison.OrdinalIgnoreCase)))?.Value;
                    return (D(Get("Lat", "Latitude", "La")), D(Get("Lng", "Longitude", "Lon", "Long", "Ln")));
                case JArray a when a.Count >= 2:
                    return (D(a[0]), D(a[1]));
                case JValue v when v.Type == JTokenType.String:
                    var parts = ((string)v).Split(',', ';');
                    return parts.Length >= 2 ? (D(parts[0].Trim()), D(parts[1].Trim())) : (0, 0);
                default:
                    return (0, 0);
            }
        }
    }
}
