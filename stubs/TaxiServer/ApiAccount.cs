// Stand-in for the taxi back end: the start (gateway, version, sync) and the account methods (sign-in, one-time code, sign-up, edit, delete).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaxiServer
{
    public partial class Server
    {
        /// <summary>
        /// Style flags (ThemeConfig) sent as the APP_THEME setting; null leaves the app's own theme.
        /// </summary>
        public int? AppTheme { get; set; }

        /// <summary>
        /// API version answered in every HttpResponse (the app enables the newest methods it knows up to it).
        /// </summary>
        public const int ApiVersion = 2024122001;

        private void RegisterStart()
        {
            object Domain(Call c) => new
            {
                DomainStatus = 0,
                CompanyId = State.Companies[0].Id,
                CompanyName = State.Companies[0].Name,
                HttpDomain = HttpUrl,
                WebDomain = HttpUrl,
                TcpDomain = "127.0.0.1",
                TcpPort,
                PrimaryColor = "#0B7A3E",
                SecondColor = "#F5A623",
                Gateway1Domain = HttpUrl,
                Gateway2Domain = HttpUrl,
                UseBackupServer = false,
            };
            On("CustomerSyncDomainV2", Domain);
            On("VersionRalririxAppUpsert", c =>
            {
                Log($"app version {c.Str("VersionCode")} ({c.Int("Version")}), lib {c.Str("VersionLib")}");
                return new { Result = true };
            });
            On("SyncDataV7", SyncData);
            On("LogSyncError", c =>
            {
                Log($"sync error from {c.Str("PhoneNumber")}: {c.Str("SyncErrorType")} {c.Str("Description")} {c.Str("Response")}");
                return new { IsSuccess = true };
            });
            On("Onboarding", c => new
            {
                onboardings = new[]
                {
                    new { RepresentContent = $"{HttpUrl}/img/onboarding1.png", Title = "Đặt xe trong vài giây", MainContent = "Chọn điểm đón, điểm đến và loại xe." },
                    new { RepresentContent = $"{HttpUrl}/img/onboarding2.png", Title = "Giá rõ ràng", MainContent = "Biết trước giá cước trước khi đặt." },
                    new { RepresentContent = $"{HttpUrl}/img/onboarding3.png", Title = "Theo dõi tài xế", MainContent = "Xem xe đang đến trên bản đồ." },
                }
            });
        }

        /// <summary>
        /// Everything newer than the versions the app holds: companies, vehicle types, one landmark covering the
        /// served area, its routes and their vehicle types, the settings, the highlight addresses.
        /// </summary>
        private object SyncData(Call c)
        {
            const int version = 1;
            bool Newer(string name) => c.Int(name) < version;
            var settings = new List<object>
            {
                Setting("FEEDBACK_HOTLINE", State.Companies[0].Phone, "String"),
                Setting("MODULE_BOOK_SCHEDULE", "true", "Bool"),
                Setting("MODULE_REFERENCE_CODE", "true", "Bool"),
                Setting("LANGUAGE", JsonConvert.SerializeObject(new { isEn = true }), "Json"),
                Setting("ENABLE_FEED_BACK_LATER", "true", "Bool"),
                Setting("CAR_INFO", JsonConvert.SerializeObject(new { CancelReasonTheme = "List" }), "Json"),
                Setting("MODULE_REVIEW_TRACKING_LOG", "true", "Bool"),
                Setting("AUTO_SEARCH_TYPE", SearchSetting(), "Json"),
                Setting("HTTP_METHOD", JsonConvert.SerializeObject(new { OnlineHistory = "OnlineHistoryV3", CustLogin = "CustLoginV4", Register = "RegisterV5" }), "Json"),
            };
            if (AppTheme.HasValue)
            {
                settings.Add(Setting("APP_THEME", JsonConvert.SerializeObject(new { style = AppTheme.Value, isBookNow = false }), "Json"));
            }

            settings.Add(OrderSetting());
            settings.AddRange(OperatorSettings());
            settings.AddRange(MenuSettings());

            return new
            {
                CustSyncState = "BeingUpdated",
                CompanyVersion = version,
                Companies = Newer("CompanyVersion") ? State.Companies.Select(co => new { CId = co.Id, PId = 0, co.Name, BrandName = co.Name, co.Phone, co.Address, Lat = (float)co.Lat, Lng = (float)co.Lng, Logo = $"{HttpUrl}/img/company{co.Id}.png", ExtendJson = JsonConvert.SerializeObject(new { GroupName = co.Name }) }).ToList<object>() : null,
                VehicleTypeVersion = version,
                VehicleTypes = Newer("VehicleTypeVersion") ? State.VehicleTypes.Select(v => new { Id = v.Id, v.Name, v.Seat, Icon = v.Id, IconCode = "car" + v.Seat, Desc = $"{v.Seat} chỗ, mở cửa {v.OpenPrice:N0}đ, {v.PricePerKm:N0}đ/km", Type = 0, Order = v.Id, IsShowPrice = true }).ToList<object>() : null,
                LandmarkVersion = version,
                Landmarks = Newer("LandmarkVersion") ? new List<object> { new { LandmarkId = 1, Polygon = Polyline.Encode(ServedArea), AddressType = 0, AverageSpeed = 30, DistanceMultiplier = 1.0f, AdditionTime = 0 } } : null,
                LandmarkRouteVersion = version,
                Routes = Newer("LandmarkRouteVersion") ? new List<object>
                {
                    new { Id = 1, Code = "TAXI", Name = "Taxi", LandmarkId = 1, Stt = 1, CompanyId = State.Companies[0].Id, Type = "Normal" },
                    new { Id = 2, Code = "TUYENDATHO", Name = "Đặt hộ", LandmarkId = 1, Stt = 2, CompanyId = State.Companies[0].Id, Type = "Normal" },
                }.Concat(DeliveryRoutes()).ToList() : null,
                LandmarkRouteVehicleTypeVersion = version,
                RouteVehicles = Newer("LandmarkRouteVehicleTypeVersion")
                    ? State.VehicleTypes.Select(v => new { Id = v.Id, RouteId = 1, VehicleId = v.Id, Stt = v.Id, IsDefault = v.Id == 1, CompanyIds = string.Join(",", State.Companies.Select(co => co.Id)) })
                        .Concat(new[] { new { Id = 10, RouteId = 2, VehicleId = 1, Stt = 1, IsDefault = true, CompanyIds = State.Companies[0].Id.ToString() } }).Concat(DeliveryRouteVehicles()).ToList<object>()
                    : null,
                ConfigCustVersion = SettingsVersion(settings),
                Configs = c.Int("ConfigCustVersion") != SettingsVersion(settings) ? settings : null,
                FeedbackMenuVersion = version,
                HighlightAddressVersion = version,
                HighLights = Newer("HighlightAddressVersion") ? Highlights().ToList() : null,
            };
        }

        private static object Setting(string key, string value, string type) => new { Key = key, Value = value, Type = type };

        /// <summary>
        /// The landmark polygon: the area where bookings are taken.
        /// </summary>
        public static readonly (double Lat, double Lng)[] ServedArea = { (-60, -170), (75, -170), (75, 175), (-60, 175), (-60, -170) };

        private IEnumerable<object> Highlights()
        {
            var places = new[]
            {
                ("Sân bay Nội Bài", "Phù Lỗ, Sóc Sơn, Hà Nội", 21.2187, 105.8042, 10),
                ("Hồ Hoàn Kiếm", "Đinh Tiên Hoàng, Hoàn Kiếm, Hà Nội", 21.0287, 105.8523, 0),
                ("Ga Hà Nội", "120 Lê Duẩn, Đống Đa, Hà Nội", 21.0245, 105.8412, 5),
            };
            return places.Select((p, i) => new
            {
                Id = i + 1, Name = p.Item1, Address = p.Item2, Desc = p.Item2, Lat = (float)p.Item3, Lng = (float)p.Item4, SaleOff = p.Item5, Sort = i + 1,
                Link = $"{HttpUrl}/img/highlight{i + 1}.png", Group = new { Id = 1, Name = "Địa điểm nổi bật", Sort = 1 }
            });
        }

        private void RegisterAccount()
        {
            On("CustLoginV4", SignIn);
            On("CustLoginV3", SignIn);
            On("CustLogin", c =>
            {
                var phone = c.Str("PhoneNumber");
                var account = State.FindAccount(phone);
                if (account == null)
                {
                    return new { Code = (byte)Enums.Value("RegisterCode", "PhoneNotRegister") };
                }

                State.NewCode(this, phone);
                return new { Code = (byte)Enums.Value("RegisterCode", "Registered"), account.Name, account.Email, account.Address, Reference = account.RefId, Uuid = account.RandomKey, Time = Now() };
            });
            On("ValidateV2", c => Validate(c, c.Str("VerifyCode"), c.Str("Password"), c.Str("RandomKey"), true));
            On("Validate", c => Validate(c, c.Str("VerifyCode"), c.Str("Password"), c.Str("Uuid"), false));
            On("RegisterV5", Register);
            On("RegisterV3", c => WithReference(Register(c)));
            On("RegisterV2", c =>
            {
                c.Request["Phone"] = c.Str("PhoneNumber");
                return WithReference(Register(c));
            });
            On("Delete2", c => new { Status = (byte)(DeleteAccount(c, c.Str("PhoneNumber"), c.Str("Password")) ? 1 : 0), Message = (byte)0 });
            On("RemoveAccount", c => new { Status = DeleteAccount(c, c.Str("PhoneNumber"), c.Str("Password")) });
            On("UpdateDeviceToken", c => new { Status = c.Account != null });
        }

        /// <summary>
        /// CustLoginV3/V4: a known phone gets a one-time code (printed); an unknown one is told to sign up.
        /// </summary>
        private object SignIn(Call c)
        {
            var phone = c.Str("Phone");
            var account = State.FindAccount(phone);
            if (account == null || !account.IsValidated && string.IsNullOrEmpty(account.Name))
            {
                return new { Code = "PhoneNotRegister", Message = "Số điện thoại chưa đăng ký. Mời bạn đăng ký tài khoản." };
            }

            account.RandomKey = Guid.NewGuid().ToString("N");
            State.NewCode(this, phone);
            return new
            {
                Code = "Registered",
                Message = "Mã xác thực đã được gửi tới số điện thoại của bạn.",
                account.RefId,
                account.Email,
                account.Name,
                account.Address,
                Gender = account.Gender,
                DateOfBirth = (double)account.DateOfBirth,
                account.RandomKey,
                ReferCode = account.ReferCode,
                ReferUser = account.ReferCode,
            };
        }

        private object Validate(Call c, string code, string password, string randomKey, bool v2)
        {
            var phone = c.Str("Phone");
            var ok = State.CheckCode(phone, code);
            var account = ok ? State.GetOrAddAccount(phone) : State.FindAccount(phone);
            if (ok)
            {
                account.IsValidated = true;
                account.Password = password;
                account.RandomKey = randomKey ?? account.RandomKey;
                State.Codes.TryRemove(State.NormalizePhone(phone), out _);
                State.LastAccount = account;
                Log($"account {account.Phone} validated");
            }

            if (v2)
            {
                return new { Code = ok ? (object)"ResultOk" : 2, account?.Email, account?.Name };
            }

            return new { Status = (byte)(ok ? 0 : 2), account?.Email, account?.Name };
        }

        /// <summary>
        /// RegisterV5 (and V3/V2): a new phone is recorded and gets a one-time code; an existing account is updated
        /// when the request edits it (ActionCommandType Edit), else told it exists when the app asks not to re-register.
        /// </summary>
        private object Register(Call c)
        {
            var phone = c.Str("Phone");
            if (string.IsNullOrWhiteSpace(phone) || State.NormalizePhone(phone).Length < 9)
            {
                return new Fail("Số điện thoại không hợp lệ");
            }

            var existing = State.FindAccount(phone);
            var reference = c.Str("Reference");
            if (!string.IsNullOrWhiteSpace(reference) && !State.Accounts.Values.Any(a => a.RefId.Equals(reference.Trim(), StringComparison.OrdinalIgnoreCase) && a.Phone != State.NormalizePhone(phone)))
            {
                return new { Code = "InvalidRefer", Message = "Mã giới thiệu không đúng", Time = Now() };
            }

            var isEdit = existing != null && existing.IsValidated && (c.Int("ActionCommandType") == Enums.Value("ActionCommandType", "Edit") || c.Int("ActionCommandType") == Enums.Value("ActionCommandType", "Update"));
            if (existing != null && existing.IsValidated && !isEdit && c.Bool("DontRegisterAccountExist"))
            {
                return new { Code = "AccountExisted", Message = "Tài khoản đã tồn tại", existing.RefId, Time = Now() };
            }

            // "Resend otp" of the code page: a phone waiting for its code gets a new one, SigIn when signing in, else NotDuplicateValidate.
            if (existing != null && !isEdit && c.Int("ActionCommandType") != Enums.Value("ActionCommandType", "Http") && State.LastCode(phone) != null)
            {
                State.NewCode(this, phone);
                return new { Code = existing.IsValidated ? "SigIn" : "NotDuplicateValidate", Message = "Mã xác thực đã được gửi lại.", existing.RefId, Time = Now() };
            }

            var account = existing ?? State.GetOrAddAccount(phone);
            account.Name = c.Str("Name") ?? account.Name;
            account.Email = c.Str("Email") ?? account.Email;
            account.Address = c.Str("Address") ?? account.Address;
            account.Gender = c.Int("Gender");
            account.DateOfBirth = (long)c.Dbl("DateOfBirth");
            var hadReference = !string.IsNullOrEmpty(account.ReferCode);
            if (!string.IsNullOrWhiteSpace(reference) && !hadReference)
            {
                account.ReferCode = reference.Trim().ToUpperInvariant();
            }

            if (isEdit)
            {
                return new
                {
                    Code = !string.IsNullOrWhiteSpace(reference) && hadReference ? "AlreadyHaveRefCode" : "UpdateProfileSuccessfully",
                    Message = "Cập nhật thông tin thành công",
                    account.RefId, ReferCode = account.ReferCode, ReferUser = account.ReferCode,
                    ReferCodeStatus = "Verified", Time = Now(),
                };
            }

            account.RandomKey = c.Str("Uuid") ?? Guid.NewGuid().ToString("N");
            var code = State.NewCode(this, phone);
            return new
            {
                Code = "Registered",
                Message = "Mã xác thực đã được gửi tới số điện thoại của bạn.",
                Time = Now(),
                account.RefId,
                ReferCode = account.ReferCode,
                ReferUser = account.ReferCode,
                ReferCodeStatus = account.ReferCode == null ? "Invited" : "Verifying",
                FavoriteCompanies = new List<int>(),
                BlockCompanies = new List<int>(),
            };
        }

        /// <summary>
        /// RegisterV3/V2 answers name the user's own code Reference and their Code is a byte.
        /// </summary>
        private static object WithReference(object answer)
        {
            if (answer is Fail)
            {
                return answer;
            }

            var o = JObject.FromObject(answer);
            o["Reference"] = o["RefId"];
            if (o["Code"]?.Type == JTokenType.String)
            {
                o["Code"] = Math.Max(0, Enums.Value("RegisterCode", (string)o["Code"]));
            }

            return o;
        }

        private bool DeleteAccount(Call c, string phone, string password)
        {
            var account = State.FindAccount(phone);
            if (account == null || !string.IsNullOrEmpty(account.Password) && !string.IsNullOrEmpty(password) && account.Password != password)
            {
                return false;
            }

            if (c.Method == "RemoveAccount")
            {
                account.IsDeleted = true;
                account.IsValidated = false;
            }

            if (State.LastAccount == account)
            {
                State.LastAccount = null;
            }

            Log($"account {account.Phone} {(c.Method == "RemoveAccount" ? "removed" : "signed out")}");
            return true;
        }

        private static long Now() => DateTimeOffset.Now.ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// Google's encoded polyline, the form of a landmark's Polygon.
    /// </summary>
    public static class Polyline
    {
        public static string Encode(IEnumerable<(double Lat, double Lng)> points)
        {
            var sb = new StringBuilder();
            long lastLat = 0, lastLng = 0;
            foreach (var (lat, lng) in points)
            {
                long la = (long)Math.Round(lat * 1e5), ln = (long)Math.Round(lng * 1e5);
                Write(sb, la - lastLat);
                Write(sb, ln - lastLng);
                lastLat = la;
                lastLng = ln;
            }

            return sb.ToString();
        }

        private static void Write(StringBuilder sb, long value)
        {
            var v = value < 0 ? ~(value << 1) : value << 1;
            while (v >= 0x20)
            {
                sb.Append((char)((0x20 | (v & 0x1f)) + 63));
                v >>= 5;
            }

            sb.Append((char)(v + 63));
        }
    }
}
