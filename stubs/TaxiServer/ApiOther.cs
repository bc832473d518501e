// Stand-in for the taxi back end: history, rating, promotions, news, addresses and search, settings, support and wallet methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaxiServer
{
    public partial class Server
    {
        /// <summary>
        /// The places the address search knows: name, address, position.
        /// </summary>
        public List<(string Name, string Address, double Lat, double Lng)> Places { get; } = new List<(string, string, double, double)>
        {
            ("Hồ Hoàn Kiếm", "Đinh Tiên Hoàng, Hàng Trống, Hoàn Kiếm, Hà Nội", 21.0287, 105.8523),
            ("Nhà hát Lớn Hà Nội", "1 Tràng Tiền, Hoàn Kiếm, Hà Nội", 21.0242, 105.8575),
            ("Ga Hà Nội", "120 Lê Duẩn, Văn Miếu, Đống Đa, Hà Nội", 21.0245, 105.8412),
            ("Văn Miếu - Quốc Tử Giám", "58 Quốc Tử Giám, Văn Miếu, Đống Đa, Hà Nội", 21.0293, 105.8356),
            ("Lăng Chủ tịch Hồ Chí Minh", "2 Hùng Vương, Điện Biên, Ba Đình, Hà Nội", 21.0368, 105.8346),
            ("Hồ Tây", "Đường Thanh Niên, Quảng An, Tây Hồ, Hà Nội", 21.0553, 105.8213),
            ("Sân bay Nội Bài", "Phù Lỗ, Sóc Sơn, Hà Nội", 21.2187, 105.8042),
            ("Bến xe Mỹ Đình", "20 Phạm Hùng, Mỹ Đình 2, Nam Từ Liêm, Hà Nội", 21.0285, 105.7782),
            ("Keangnam Landmark 72", "Phạm Hùng, Mễ Trì, Nam Từ Liêm, Hà Nội", 21.0168, 105.7839),
            ("Bệnh viện Bạch Mai", "78 Giải Phóng, Phương Mai, Đống Đa, Hà Nội", 21.0003, 105.8410),
            ("Đại học Bách khoa Hà Nội", "1 Đại Cồ Việt, Bách Khoa, Hai Bà Trưng, Hà Nội", 21.0056, 105.8433),
            ("Times City", "458 Minh Khai, Vĩnh Tuy, Hai Bà Trưng, Hà Nội", 20.9953, 105.8680),
        };

        private void RegisterOther()
        {
            On("OnlineHistoryV4", History);
            On("OnlineHistoryV3", History);
            On("TrackingLocation", c =>
            {
                var trip = State.CurrentTrip(c.Account?.Phone, c.Str("BookCode"), true);
                return trip == null ? new Fail("Không tìm thấy chuyến đi", 2) : new { Lat = trip.CarLat, Lng = trip.CarLng, OrderStatus = 0 };
            });
            On("GetFeedbackMenuV2", c => new
            {
                CurrentVersion = 1,
                Feedbacks = Enumerable.Range(1, 5).Select(star => new
                {
                    Rating = star,
                    Title = Stars[star - 1],
                    Content = star >= 4 ? "Cảm ơn bạn! Điều gì làm bạn hài lòng?" : "Rất tiếc! Điều gì chưa tốt?",
                    TextCommand = "Gửi đánh giá",
                    IsReasonListShow = true,
                    NoteList = FeedbackNotes(star),
                }).ToList()
            });
            On("GetFeedbackMenu", c => new { CurrentVersion = 1, Feedbacks = Enumerable.Range(1, 5).SelectMany(FeedbackNotes).ToList() });
            On("DriverFeedbackV3", c => Rate(c, c.Str("BookCode"), c.Int("RateNumber"), c.Str("Notes"), c.Request["FeedbackTypeIdList"] is JArray ids ? ids.Select(t => (int)t).ToList() : new List<int>(), true));
            On("DriverFeedbackLater", c => Rate(c, c.Str("BookCode"), c.Int("RateNumber"), c.Str("Notes"), new List<int> { c.Int("FeedbackTypeId") }, false));

            var promotions = (Account account) => State.SaleOffs.Where(s => s.To >= DateTime.Now).Select(s => new
                {
                    Name = s.Title,
                    PromoteModel = new { s.Code, PromoteType = s.Percent > 0 ? "Percent" : "Money", Banner = $"{HttpUrl}/img/promo{s.Id}.png" },
                    Money = s.Percent > 0 ? s.Percent : s.Money,
                    MaxMoney = s.MaxMoney,
                    TimeEnd = new DateTimeOffset(s.To).ToUnixTimeSeconds(),
                    IsUsed = account?.UsedSaleOffCodes.Contains(s.Code) == true,
                    LinmitTimeUse = 1,
                    TimeUsed = account?.UsedSaleOffCodes.Contains(s.Code) == true ? 1 : 0,
                    PromoteForCompanyIds = string.Join(",", State.Companies.Select(co => co.Id)),
                    Image = $"{HttpUrl}/img/promo{s.Id}.png",
                    Highlight = s.Id == 1,
                    LinkWebView = $"{HttpUrl}/promotion/{s.Id}",
                    IsDisplay = true,
                    BrandList = State.Companies.Select(co => co.Name).ToList(),
                }).ToList();
            var advertises = () => State.News.Where(n => n.IsPopup).Select(n => new { PK_AdvertiseId = n.Id, FK_CompanyId = State.Companies[0].Id, n.Title, LinkWeb = $"{HttpUrl}/news/{n.Id}", Image = $"{HttpUrl}/img/news{n.Id}.png", Type = "ADVERTISE" }).ToList();
            On("GetSaleOffCodeV5", c => new { SaleOffCodes = promotions(c.Account), Advertises = advertises() });

            // The Dashboard theme's home: the same promotions, their code model as JSON text (PromotionCodeV4.JsonCode).
            On("GetSaleOffCodeV4", c => new
            {
                PromotionList = promotions(c.Account).Select(p => new
                {
                    p.Name, JsonCode = JsonConvert.SerializeObject(p.PromoteModel), p.Money, p.TimeEnd, p.IsUsed, TimeLimited = p.LinmitTimeUse, p.PromoteForCompanyIds,
                    p.TimeUsed, p.Image, p.Highlight, p.LinkWebView, p.IsDisplay, p.MaxMoney,
                }).ToList(),
                Advertises = advertises(),
            });

            // The TeldaVioV3 home's badge: how many of those promotions the account can still use.
            On("GetCountSaleOffCode", c => new { Count = promotions(c.Account).Count(p => !p.IsUsed) });
            On("CheckSaleCodeInDashboard", c =>
            {
                var saleOff = State.FindSaleOff(c.Str("SaleCode"));
                var used = saleOff != null && c.Account?.UsedSaleOffCodes.Contains(saleOff.Code) == true;
                return new { Status = (byte)(saleOff != null && !used ? 0 : 1), Message = saleOff == null ? "Mã khuyến mãi không hợp lệ hoặc đã hết hạn" : used ? "Bạn đã dùng mã khuyến mãi này" : saleOff.Title };
            });
            On("GetPromotionNews", c => new
            {
                PromotionNewLst = State.SaleOffs.Select(s => new
                {
                    PromotionNewId = s.Id, TitleVi = s.Title, TitleEn = s.Title, SapoVi = s.Description, SapoEn = s.Description,
                    LinkVi = $"{HttpUrl}/promotion/{s.Id}", LinkEn = $"{HttpUrl}/promotion/{s.Id}", CreatedTime = new DateTimeOffset(s.From).ToUnixTimeSeconds(), Thumb = $"{HttpUrl}/img/promo{s.Id}.png"
                }).ToList()
            });
            On("CustomerNewsV3", c =>
            {
                int size = Math.Max(1, c.Int("PageSize") > 0 ? c.Int("PageSize") : 20), page = Math.Max(1, c.Int("PageNumber"));
                return new
                {
                    CustomerNews = State.News.OrderByDescending(n => n.Date).Skip((page - 1) * size).Take(size).Select(n => new
                    {
                        NewsID = n.Id, Title = n.Title, Title_EN = n.Title, Content = n.Content, Content_EN = n.Content, Thumb = $"{HttpUrl}/img/news{n.Id}.png",
                        CreatedTime = new DateTimeOffset(n.Date).ToUnixTimeSeconds(), ExternalLink = $"{HttpUrl}/news/{n.Id}", ExternalLink_EN = $"{HttpUrl}/news/{n.Id}", IsMessageRead = false
                    }).ToList()
                };
            });
            // The NewUi side menu's Article page (NotifyTabViewViewModel): the same news, all of them, since the page shows only what it gets.
            On("CustomerNews", c => new
            {
                LastSyncTime = DateTimeOffset.Now.ToUnixTimeSeconds(),
                Articles = State.News.OrderByDescending(n => n.Date).Select(n => new
                {
                    NewsId = n.Id, Thumb = $"{HttpUrl}/img/news{n.Id}.png", TitleVi = n.Title, TitleEn = n.Title, ContentVi = n.Content, ContentEn = n.Content,
                    CreatedTime = new DateTimeOffset(n.Date).ToUnixTimeSeconds(), ExternalLink = $"{HttpUrl}/news/{n.Id}",
                }).ToList(),
            });
            On("PopupNewsV3", c =>
            {
                var since = c.Long("LastSyncTime");
                return new
                {
                    NewsV3s = State.News.Where(n => n.IsPopup && new DateTimeOffset(n.Date).ToUnixTimeSeconds() > since).Select(n => new
                    {
                        Password = n.Id.ToString(), Type = "Text", n.Title, n.Content, AllowedDisplayCount = 1,
                        BeginTime = new DateTimeOffset(n.Date).ToUnixTimeSeconds(), EndTime = new DateTimeOffset(n.Date.AddDays(30)).ToUnixTimeSeconds(),
                        CreatedTime = new DateTimeOffset(n.Date).ToUnixTimeSeconds()
                    }).ToList(),
                    WorkTimeData = new { IsOffTime = false, FromTime = "00:00", ToTime = "23:59" },
                    BookSchedule = ScheduleSync(c.Account?.Schedule),
                };
            });
            On("GetHighlightLocation", c => new { MaxItem = Highlights().Count(), HighlightAddressList = Highlights().Select(h => JObject.FromObject(h)).Select(h => new
            {
                Id = (int)h["Id"], Name = (string)h["Name"], Address = (string)h["Address"], Description = (string)h["Desc"], Lat = (float)h["Lat"], Lng = (float)h["Lng"],
                SaleOff = (int)h["SaleOff"], ImageLink = (string)h["Link"], Sort = (int)h["Sort"], Group = new { GroupId = 1, GroupName = "Địa điểm nổi bật", Sort = 1 }
            }).ToList() });

            On("GetAddress", c =>
            {
                var place = Nearest(c.Dbl("Lat"), c.Dbl("Lng"));
                var parts = place.Address.Split(',').Select(p => p.Trim()).ToArray();
                var number = short.TryParse(new string(parts[0].TakeWhile(char.IsDigit).ToArray()), out var n) ? n : (short)0;
                return new
                {
                    Number = number,
                    RoadName = number > 0 ? parts[0].Substring(parts[0].IndexOf(' ') + 1) : parts[0],
                    CommueName = parts.Length > 3 ? parts[^3] : null,
                    District = parts.Length > 2 ? parts[^2] : null,
                    Province = parts[^1],
                };
            });
            On("GetAddressNearby", c =>
            {
                double lat = c.Dbl("Lat"), lng = c.Dbl("Lng");
                return new
                {
                    Models = Places.OrderBy(p => State.Haversine(lat, lng, p.Lat, p.Lng)).Take(5)
                        .Select((p, i) => new { Id = $"P{Places.IndexOf(p) + 1}", Lat = (float)p.Lat, Lng = (float)p.Lng, Address = p.Address, p.Name, MapProvider = 0 }).ToList()
                };
            });
            On("v1/internal/search", c =>
            {
                double lat = c.Dbl("lat"), lng = c.Dbl("lng");
                var size = c.Int("size") > 0 ? c.Int("size") : 5;
                var found = Search(c, c.Str("keys")).OrderBy(p => State.Haversine(lat, lng, p.Lat, p.Lng)).Take(size).ToList();
                return new Raw(new { errorcode = 0, state = true, Data = found.Select(SearchModel).ToList() });
            });
            On("v1/internal/add2geo", c => new Raw(new { errorcode = 0, state = true, Data = Search(c, c.Str("keys")).Take(1).Select(SearchModel).ToList() }));
            On("FavoriteAddressCrud", FavouriteCrud);
            On("GetAllFavAddressV2", c => new { FavoriteAddresses = (c.Account?.Favourites ?? new List<FavouriteAddress>()).Select(f => Favourite(c.Account, f)).ToList() });

            On("GetConfigParams", c =>
            {
                var keys = c.Request["Keys"] is JArray a ? a.Select(t => (string)t).ToList() : new List<string>();
                return new { Models = keys.Select(k => ConfigParam(k)).Where(p => p != null).ToList() };
            });
            On("GetConfigParamV2", c => ConfigParam(c.Str("KeyConfig")) ?? new Fail("Không có cấu hình " + c.Str("KeyConfig"), 2));
            On("GetConfigParam", c => ConfigParam(c.Str("KeyConfig")) ?? new Fail("Không có cấu hình " + c.Str("KeyConfig"), 2));

            On("GetCustomerHelper", c => new
            {
                Helpers = new[] { ("Câu hỏi thường gặp", "faq"), ("Điều khoản sử dụng", "terms"), ("Chính sách bảo mật", "privacy") }
                    .Select((h, i) => new { HelperType = i + 1, TitleVi = h.Item1, TitleEn = h.Item1, LinkVi = $"{HttpUrl}/help/{h.Item2}", LinkEn = $"{HttpUrl}/help/{h.Item2}" }).ToList()
            });
            On("AppFeedback", c =>
            {
                Log($"feedback from {c.Str("PhoneNumber")}: {c.Str("Title")} - {c.Str("Content")}");
                return new { Status = !string.IsNullOrWhiteSpace(c.Str("Content")) };
            });
            On("GetUserBookForOtherConfig", c => new { IsBookForOtherEnable = State.FindAccount(c.Str("Phonenumber")) != null, IsBookForOtherEditable = true });
            On("CustGetCardBalance", c =>
            {
                var account = State.FindAccount(c.Str("Mobile")) ?? c.Account;
                return account == null ? new Fail("Không tìm thấy tài khoản", 2) : new { Status = "Success", CurrentMoney = (double)account.Balance };
            });
            On("CustCardCharge", c =>
            {
                var account = State.FindAccount(c.Str("Mobile"));
                var amount = c.Int("Amount");
                if (account == null || amount <= 0)
                {
                    return new { Success = false, Msg = account == null ? "Không tìm thấy tài khoản" : "Số tiền không hợp lệ" };
                }

                var bill = "NAP" + State.NextId();
                Charges[bill] = (account.Phone, amount);
                Log($"wallet {account.Phone}: charge {bill} of {amount}, unpaid");
                return new { Success = true, BillNumber = bill, ImageLink = $"{HttpUrl}/qr/{bill}.png", Msg = $"Quét mã QR để nạp {amount:N0}đ vào ví" };
            });
            On("GetRefCode", c =>
            {
                var account = c.Account;
                return new { Models = State.Accounts.Values.Where(a => account != null && a.ReferCode == account.RefId && a.ReferCodeStatus == "Verifying" && !a.IsDeleted).Select(RefModel).ToList() };
            });
            On("UpdateRefCode", c =>
            {
                var other = State.Accounts.Values.FirstOrDefault(a => a.Id == c.Int("Id"));
                if (other == null)
                {
                    return new { CrudRefCodeStatus = "NoExist", Models = new List<object>() };
                }

                var status = c.Int("ReferCodeStatus");
                if (status == Enums.Value("ReferCodeStatus", "Rejected"))
                {
                    other.ReferCode = null;
                }

                other.ReferCodeStatus = Enum.GetName(typeof(Shared.Connect.Controller.Account.Model.ReferCodeStatus), status);
                return new { CrudRefCodeStatus = "Success", Models = State.Accounts.Values.Where(a => a.ReferCode == c.Account?.RefId && a.ReferCodeStatus == "Verifying" && !a.IsDeleted).Select(RefModel).ToList() };
            });
        }

        private static readonly string[] Stars = { "Rất tệ", "Tệ", "Bình thường", "Tốt", "Tuyệt vời" };

        private static List<object> FeedbackNotes(int star)
        {
            var notes = star >= 4
                ? new[] { "Tài xế thân thiện", "Xe sạch sẽ", "Lái xe an toàn", "Đúng giờ" }
                : new[] { "Tài xế đến muộn", "Xe không sạch", "Lái xe ẩu", "Thái độ chưa tốt" };
            return notes.Select((n, i) => (object)new { FeedbackTypeId = star * 10 + i + 1, NameVi = n, NameEn = n, LikeDislike = star >= 4 ? 1 : 0, Rating = star }).ToList();
        }

        /// <summary>
        /// OnlineHistoryV3/V4: the caller's booked trips on the days from RecentBookTime to ToDate (seconds), filtered by state;
        /// the filter OrderNew (the order list's "Completed") answers the orders that are over.
        /// </summary>
        private object History(Call c)
        {
            var account = c.Account;
            if (account == null)
            {
                return new Fail("Không tìm thấy tài khoản", 2);
            }

            // RecentBookTime and ToDate name days, as the app's history filter picks them (HistoryPageParam): from the start of the first to the end of the last.
            long from = c.Long("RecentBookTime"), to = c.Long("ToDate");
            var first = from <= 0 ? DateTime.MinValue : DateTimeOffset.FromUnixTimeSeconds(from).LocalDateTime.Date;
            var last = to <= 0 ? DateTime.MaxValue : DateTimeOffset.FromUnixTimeSeconds(to).LocalDateTime.Date.AddDays(1);
            var filter = c.Int("FilterState");
            if (filter == Enums.Value("HistoryFilterStateEnum", "OrderNew"))
            {
                return new { Histories = OrderHistory(account.Phone, first, last) };
            }

            var trips = State.History(account.Phone).Where(t =>
            {
                var inTime = t.Created >= first && t.Created < last;
                var inState = filter == Enums.Value("HistoryFilterStateEnum", "Completed") || filter == Enums.Value("HistoryFilterStateEnum", "Finished") ? t.IsDone
                    : filter == Enums.Value("HistoryFilterStateEnum", "Canceled") ? t.IsOver && !t.IsDone
                    : filter == Enums.Value("HistoryFilterStateEnum", "Progress") ? !t.IsOver
                    : true;
                return inTime && inState;
            });
            return new { Histories = trips.Select(HistoryItem).ToList() };
        }

        private object HistoryItem(Trip t)
        {
            var company = State.Company(t.CompanyId);
            return new
            {
                BookCode = t.BookId,
                CompanyId = company.Id,
                CompanyName = company.Name,
                CarTypeId = t.VehicleType.Id,
                CarTypeVi = t.VehicleType.Name,
                CarTypeEn = t.VehicleType.Name,
                CreatedTime = new DateTimeOffset(t.Created).ToUnixTimeSeconds(),
                BookTime = new DateTimeOffset(t.Created).ToUnixTimeSeconds(),
                FromAddress = Address(t.From),
                ToAddress = t.To == null ? null : Address(t.To),
                UserNote = t.Comment,
                PromoCode = t.SaleOffCode,
                Status = t.IsDone ? "Success" : t.IsOver ? "Fail" : "Unknown",
                NameDrive = t.Driver?.Name,
                Plate = t.Driver?.Plate,
                CarNo = t.Driver?.CarNo,
                PhoneNumber = t.Driver?.Phone,
                TransportFee = t.IsDone ? t.Price : 0,
                Discount = t.IsDone ? t.Discount : 0,
                HavingGuestKm = (float)Math.Round(t.Distance, 2),
                TrackingLog = t.IsDone && t.To != null ? Route(t.From.Lat, t.From.Lng, t.To.Lat, t.To.Lng) : null,
                TotalSecond = t.IsDone && t.DoneTime.HasValue ? (int)(t.DoneTime.Value - t.Created).TotalMinutes : 0,
                VehicleColor = t.Driver?.Color,
                VehicleName = t.Driver?.Vehicle,
                SeatNumber = t.VehicleType.Seat,
                Rating = (float)t.Stars,
                Distance = (int)Math.Round(t.Distance * 1000),
                IsEnableRate = t.IsDone && t.Stars == 0 && t.Driver != null,
                PaymentMethodName = "Tiền mặt",
            };
        }

        private static object Address(Shared.Connect.Tcp.Writer.InitBookAddress a) => new { a.Lat, a.Lng, Address = a.FormattedAddress, a.Name };

        private object Rate(Call c, string bookCode, int stars, string notes, List<int> feedbackIds, bool v3)
        {
            var account = c.Account;
            var trip = State.CurrentTrip(account?.Phone, bookCode, true);
            if (trip == null || !trip.IsDone)
            {
                return v3 ? new Fail("Không tìm thấy chuyến đi đã hoàn thành", 2) : new { Status = (byte)0 };
            }

            trip.Stars = Math.Clamp(stars, 1, 5);
            Log($"trip {trip.BookId}: rated {trip.Stars}* {notes} [{string.Join(",", feedbackIds)}]");
            return v3 ? new { BookingFeedback = feedbackIds } : new { Status = (byte)1 };
        }

        private (string Name, string Address, double Lat, double Lng) Nearest(double lat, double lng) =>
            Places.OrderBy(p => State.Haversine(lat, lng, p.Lat, p.Lng)).First();

        private IEnumerable<(string Name, string Address, double Lat, double Lng)> Search(Call c, string keys)
        {
            var words = Plain(keys).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var favourites = (c.Account?.Favourites ?? new List<FavouriteAddress>()).Select(f => (f.Name, f.Address, f.Lat, f.Lng));
            return Places.Concat(favourites).Where(p => words.Length > 0 && words.All(w => Plain(p.Name + " " + p.Address).Contains(w)));
        }

        private static object SearchModel((string Name, string Address, double Lat, double Lng) p) => new
        {
            address = p.Address, name = p.Name, searchstr = p.Name, kindname = "place", shapeid = 0,
            coords = new[] { new { lat = p.Lat, lng = p.Lng } }
        };

        /// <summary>
        /// Lower case without Vietnamese marks, for matching typed keys.
        /// </summary>
        public static string Plain(string text)
        {
            var decomposed = (text ?? string.Empty).ToLowerInvariant().Replace('đ', 'd').Normalize(NormalizationForm.FormD);
            return new string(decomposed.Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark).ToArray()).Normalize(NormalizationForm.FormC);
        }

        private object FavouriteCrud(Call c)
        {
            var account = State.FindAccount(c.Str("PhoneNumber")) ?? c.Account;
            if (account == null)
            {
                return new Fail("Không tìm thấy tài khoản", 2);
            }

            var command = c.Int("ActionCommandType");
            var id = c.Int("Id");
            lock (account.Favourites)
            {
                var existing = account.Favourites.FirstOrDefault(f => f.Id == id);
                if (command == Enums.Value("ActionCommandType", "Delete"))
                {
                    if (existing == null)
                    {
                        return new Fail("Không tìm thấy địa chỉ", 2);
                    }

                    account.Favourites.Remove(existing);
                    return new { Model = Favourite(account, existing) };
                }

                var item = existing ?? new FavouriteAddress { Id = (int)State.NextId() };
                item.Name = c.Str("CustomName") ?? c.Str("Name") ?? item.Name;
                item.Address = c.Str("Address") ?? item.Address;
                item.Lat = c.Dbl("Lat");
                item.Lng = c.Dbl("Lng");
                item.Type = c.Int("AddressType");
                if (existing == null)
                {
                    account.Favourites.Add(item);
                }

                return new { Model = Favourite(account, item) };
            }
        }

        private static object Favourite(Account account, FavouriteAddress f) => new
        {
            Id = f.Id.ToString(), f.Name, CustomName = f.Name, f.Address, Lat = (float)f.Lat, Lng = (float)f.Lng, PhoneNumber = account?.Phone, AddressType = f.Type
        };

        private object RefModel(Account a) => new { Id = (int)a.Id, a.Name, PhoneNumber = a.Phone, Gender = a.Gender, ReferenceCode = a.ReferCode };

        /// <summary>
        /// One setting as GetConfigParam answers it; AUTO_SEARCH_TYPE points the address search at this server.
        /// </summary>
        private object ConfigParam(string key)
        {
            switch (key)
            {
                case "AUTO_SEARCH_TYPE":
                    return new { Key = key, Value = SearchSetting(), ValueType = "Json" };
                case "FEEDBACK_HOTLINE":
                    return new { Key = key, Value = State.Companies[0].Phone, ValueType = "String" };
                default:
                    return null;
            }
        }

        private string SearchSetting() => JsonConvert.SerializeObject(new { type = "ValneFenV2", url = HttpUrl, keys = "local", size = 5, distance = 5000, toDistance = 50000, isSync = true });
    }

    /// <summary>
    /// An answer written as it is, not wrapped in HttpResponse (the search service's own form).
    /// </summary>
    public class Raw
    {
        public object Body { get; }

        public Raw(object body)
        {
            Body = body;
        }
    }
}
