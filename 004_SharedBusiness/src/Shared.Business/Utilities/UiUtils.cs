/*
 * Static UI helpers for the shared business layer. Some are pure formatters that turn addresses,
 * money, Unix-second timestamps, names, day and month numbers and version strings into display
 * text. Others read device or app state: connectivity, GPS, safe-area insets, embedded resources
 * and contacts. The async helpers sync with the server through a fluent controller chain
 * (IsWaiting, OnSubscribe, then OnError, OnNoResult or OnComplete) and write results into
 * SharedCache, SessionStore and the local DAOs. SharedCache.LastSyncTime is shared by the news
 * methods, and the first CountUnreadNews call only seeds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.VersionConfig;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Controller.Version;
using Shared.Connect.Http;
using Shared.Connect.Http.Account;
using Shared.Connect.Model;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Utilities
{
    public static class UiUtils
    {
        /// <summary>
        /// Extension alias that returns exactly what GetThreeSegment builds for the same address.
        /// </summary>
        public static string GetAddress(this BaAddressSerialize response)
        {
            return GetThreeSegment(response);
        }

        /// <summary>
        /// Builds one comma-separated line from the house number and the non-blank road, commune,
        /// district and province, always in that order, and returns null when none of them is
        /// present.
        /// </summary>
        public static string GetThreeSegment(this BaAddressSerialize addressInfo)
        {
            var sb = new StringBuilder();
            // A Number of 0 means no house number, so the number prefix and its separator are left
            // out entirely.
            if (addressInfo.Number != 0)
            {
                sb.Append(Strings.SearchAddressNumber);
                sb.Append(addressInfo.Number);
                sb.Append(", ");
            }

            // Null, empty and whitespace-only parts are skipped, so no empty ", , " runs appear in
            // the result.
            var rs = new List<string> {addressInfo.RoadName, addressInfo.CommueName, addressInfo.District, addressInfo.Province};
            foreach (var s in rs)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    sb.Append(s);
                    sb.Append(", ");
                }
            }

            if (sb.Length > 0)
            {
                // Each appended part ends with ", ". Trim removes the final space and Substring
                // drops the final comma. For Number 12, RoadName "Main" and District "D1", the
                // builder holds "<prefix>12, Main, D1, " and this returns "<prefix>12, Main, D1".
                var str = sb.ToString().Trim();
                return str.Substring(0, str.Length - 1);
            }

            // Reached only when no number and no non-blank part was appended.
            return null;
        }

        /// <summary>
        /// Returns true when the device reports a network connection; otherwise it shows a short
        /// toast and returns false, so callers can simply stop on false.
        /// </summary>
        public static bool CheckConnection()
        {
            if (Utils.IsNetConnected())
            {
                return true;
            }

            Toast.Show(Strings.DeviceNotInternetConnection, ToastDuration.Short);
            return false;
        }

        /// <summary>
        /// Returns true when FuseLocationService.EnableGps succeeds. Otherwise it awaits a dialog
        /// whose accept button opens the system location settings, and returns false whatever the
        /// user chooses, so the caller must check again later.
        /// </summary>
        public static async Task<bool> ValidEnableGps()
        {
            if (await FuseLocationService.EnableGps())
            {
                return true;
            }

            await PairDialog.Get().SetMessage(Strings.GpsNotEnabled)
                .SetAcceptLabel(Strings.BtnSetting)
                .SetAcceptAction(page => FuseLocationService.OpenLocationSettings())
                .Show();

            return false;
        }

        /// <summary>
        /// Percent types show the money value itself followed by "%". Every other type goes through
        /// the VND money formatter.
        /// </summary>
        public static string FormatMoneyByType(double money, PromoteType type)
        {
            if (type == PromoteType.Percent)
            {
                return Utils.FormatNumber(money) + "%";
            }

            return Utils.FormatVndMoney(money);
        }

        /// <summary>
        /// Unlike the two-argument overload, the percent case shows percentSale instead of money,
        /// and the non-percent case uses Utils.FormatMoney rather than the VND formatter.
        /// </summary>
        public static string FormatMoneyByType(double money, PromoteType type, int percentSale)
        {
            if (type == PromoteType.Percent)
            {
                return Utils.FormatNumber(percentSale) + "%";
            }

            return Utils.FormatMoney(money);
        }


        public static string ConvertLongToDate(long inputNumber, string format)
        {
            return inputNumber.Second2DateTime().ToString(format);
        }


        /// <summary>
        /// Same body as ConvertLongToDate; the result differs only by the format string the caller
        /// passes.
        /// </summary>
        public static string ConvertLongToTime(long inputNumber, string format)
        {
            return inputNumber.Second2DateTime().ToString(format);
        }

        /// <summary>
        /// Converts a DateTime to whole seconds since 1970-01-01 by comparing raw Ticks. The
        /// DateTime's Kind is not converted, so the value is in whatever clock the input uses.
        /// </summary>
        public static long GetLongFromDateTime(DateTime time)
        {
            var startTime = DateTime.Parse("01/01/1970 00:00:00").Ticks;
            // DateTime.MinValue is treated as "no date" and maps to 0 instead of a large negative
            // number.
            if (time == DateTime.MinValue) return 0;
            var endTime = time.Ticks - startTime;
            // One second is 10,000,000 ticks. Integer division truncates toward zero, so 1.9
            // seconds past the epoch gives 1.
            endTime = endTime / 10000000;
            return long.Parse(endTime.ToString());
        }

        /// <summary>
        /// Server messages are either plain text or a "key|value" pair that is resolved through
        /// LanguageManager. Null or blank input yields an empty string.
        /// </summary>
        public static string GetServerString(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return string.Empty;
            }

            // With no '|' the array holds the whole message, which is returned as is. For "a|b|c"
            // only "a" and "b" reach GetDefaultStrings and the rest is ignored.
            var strSplit = message.Split('|');
            if (strSplit.Length == 1)
            {
                return strSplit[0];
            }

            if (strSplit.Length < 2)
            {
                return string.Empty;
            }
            
            return LanguageManager.GetDefaultStrings(strSplit[0], strSplit[1]);
        }

        /// <summary>
        /// Blank links are ignored. Otherwise the link opens in the system-preferred in-app browser
        /// with the page title shown and the toolbar tinted in the app's primary color.
        /// </summary>
        public static void OpenBrowser(string link)
        {
            if (string.IsNullOrWhiteSpace(link)) return;
            var options = new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Resources.Colors.Primary,
                PreferredControlColor = Color.White
            };
            // The returned task is not awaited, so this method returns before the browser opens
            // and any failure does not reach the caller.
            Browser.OpenAsync(link, options);
        }

        /// <summary>
        /// Opens the platform map app with driving navigation to the given coordinates. Any
        /// exception from Map.OpenAsync is swallowed, and as an async void method it gives callers
        /// nothing to await.
        /// </summary>
        public static async void OpenNavigationMap(double lat, double lng, string name = "")
        {
            try
            {
                var location = new Location(lat, lng);
                var options = new MapLaunchOptions {Name = name, NavigationMode = NavigationMode.Driving};
                await global::Xamarin.Essentials.Map.OpenAsync(location, options);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns a past timestamp into a relative label of minutes, hours, days, months or years
        /// ago. A null date gives an empty string.
        /// </summary>
        public static string GetDateStringByPast(DateTimeOffset? date)
        {
            var ought = string.Empty;
            if (date == null)
            {
                return ought;
            }

            var tmYyyyMmDd = (DateTimeOffset) date;
            // so ngay hien tai
            var dateAgo = ((int) (DateTime.Now - tmYyyyMmDd).TotalDays);
            if (dateAgo > 0)
            {
                // Neu khong qua 1 thang
                if (dateAgo < 30)
                {
                    ought = string.Format(Strings.DateDaysAgo, dateAgo.ToString());
                }
                else
                {
                    // Months are counted by calendar, not by days. A date in month 1 seen from
                    // month 3 of the same year gives 2, and a date in month 11 seen from month 2
                    // of the next year gives 3.
                    var months = (DateTime.Now.Year - tmYyyyMmDd.Year) * 12 + DateTime.Now.Month - tmYyyyMmDd.Month;
                    if (months < 12)
                    {
                        // Neu khong qua 1 nam
                        ought = string.Format(Strings.DateMonthsAgo, months.ToString());
                    }
                    else
                    {
                        // Years are the difference of calendar years, so 13 months back across one
                        // year boundary shows 1.
                        var years = DateTime.Now.Year - tmYyyyMmDd.Year;
                        ought = string.Format(Strings.DateYearsAgo, years.ToString());
                    }
                }
            }
            else
            {
                // tinh gio
                var hourAgo = ((int) (DateTime.Now - tmYyyyMmDd).TotalHours);
                // Reached when less than one whole day has passed, and also for future dates,
                // where the negative span falls through to this branch.
                if (hourAgo > 0)
                {
                    ought = string.Format(Strings.DateHoursAgo, hourAgo.ToString());
                }
                else
                {
                    // Under one hour the minute count is shown even when it is 0. For a future
                    // date it is negative.
                    var minute = ((int) (DateTime.Now - tmYyyyMmDd).TotalMinutes);
                    ought = string.Format(Strings.DateMinutesAgo, minute.ToString());
                }
            }

            return ought;
        }

        /// <summary>
        /// Registers the device push token for the logged-in user, using the user's phone as the
        /// key. Without a logged-in phone nothing is sent.
        /// </summary>
        public static async void UpdateToken()
        {
            var tokenNam = Storage.SessionStore.User?.Phone;
            if (string.IsNullOrWhiteSpace(tokenNam))
            {
                return;
            }

            // The token is looked up in order: CoreStore's value, then a fresh
            // FirebaseNotificationService token, then the copy previously saved in SharedCache.
            var tokenValue = CoreStore.Current.TokenFirebase;
            if (string.IsNullOrWhiteSpace(tokenValue))
            {
                tokenValue = await FirebaseNotificationService.GetToken();
                if (string.IsNullOrWhiteSpace(tokenValue))
                {
                    tokenValue = SharedCache.TokenKeyFirebase;
                }
                else
                {
                    // A freshly fetched token is cached so a later call can fall back to it if
                    // fetching fails.
                    SharedCache.TokenKeyFirebase = tokenValue;
                }
            }

            if (string.IsNullOrWhiteSpace(tokenValue))
            {
                Logger.Debug("UpdateToken TokenKey = ", tokenValue);
                return;
            }

            // The request carries the device OS type as a byte, the phone number and the token.
            var request = new UpLoadTokenRequest
            {
                OsType = (byte) OsTypeUtils.DeviceOsType,
                PhoneNumber = tokenNam,
                TokenKey = tokenValue
            };

            // Runs without a waiting indicator. Both failure and success are only logged, so a
            // failed upload is never retried here.
            await new UpdateDeviceTokenController().IsWaiting(false)
                .OnSubscribe(request)
                .OnError((i, response) =>
                {
                    Logger.Debug("Update firebase token fail");
                })
                .OnComplete(response =>
                {
                    Logger.Debug($"Update firebase token: {response.Status}");
                });
        }

        /// <summary>
        /// Public entry point that delegates everything to the V3 popup-news check.
        /// </summary>
        public static async Task CheckPopupNews(bool isWaiting = false, Action<int> callback = null)
        {
            await CheckPopupNewsV3(isWaiting, callback);
        }

        /// <summary>
        /// Counts news articles not yet marked read and reports the count through callback.
        /// </summary>
        public static async void CountUnreadNews(Action<int> callback = null)
        {
            // The first call only stores the current time as the sync point and returns without
            // calling the server or the callback. Counting starts from the next call.
            if (SharedCache.LastSyncTime == 0)
            {
                SharedCache.LastSyncTime = DateTime.Now.CurrentSeconds();
                return;
            }

            // Asks for the first page of up to 10 articles newer than LastSyncTime. A no-result
            // response does nothing, so the callback is not invoked then.
            await new CustomerNewsV3Controller()
                .IsWaiting(false)
                .OnSubscribe(new CustomerNewsV3Request
                {
                    PageSize = 10,
                    PageNumber = 1,
                    CompanyId = 0,
                    PhoneNumber = SessionStore.User.Phone,
                    LastSyncTime = SharedCache.LastSyncTime
                })
                .OnNoResult(response =>
                {
                })
                .OnComplete(response =>
                {
                    var dict = SharedCache.NotifyReads;
                    var unreadCount = 0;
                    response.Articles.ForEach(model =>
                    {
                        // If NotifyReads is null, the comparison gives null rather than false, so
                        // no article counts as unread and the callback receives 0.
                        if (dict?.ContainsKey(model.NewsId) == false)
                        {
                            unreadCount++;
                        }
                    });
                    // The first returned article's CreatedTime, converted by ClientCurrentSeconds,
                    // becomes the next sync point. The callback runs after this update.
                    SharedCache.LastSyncTime = response.Articles[0].CreatedTime.ClientCurrentSeconds();
                    callback?.Invoke(unreadCount);
                });
        }
        
        /// <summary>
        /// Fetches the server's popup bundle, then in order syncs the booking schedule, shows the
        /// off-time popup, and shows at most one news item.
        /// </summary>
        private static async Task CheckPopupNewsV3(bool isWaiting = false, Action<int> callback = null)
        {
            // The request sends the user's phone and password, and LastSyncTime converted by
            // ServerCurrentSeconds. Errors are ignored silently.
            await new PopupNewsV3Controller()
                .IsWaiting(isWaiting)
                .OnSubscribe(new PopupNewsV3Request
                {
                    Phone = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    LastSyncTime = SharedCache.LastSyncTime.ServerCurrentSeconds()
                })
                .OnError((i, response) =>
                {
                })
                .OnNoResult(response =>
                {
                    // A no-result response reports 0 news items to the callback.
                    callback?.Invoke(0);
                })
                .OnComplete(async response =>
                {
                    // A null response ends handling before any schedule or popup work, and the
                    // callback is not invoked.
                    if (response == null)
                    {
                        return;
                    }

                    var schedule = response.BookSchedule;
                    // Only an Available schedule is stored locally. Any other status, or a missing
                    // schedule, clears the local copy.
                    if (schedule != null && schedule.GetScheduleStatus == GetScheduleStatus.Available)
                    {
                        var scheduleServer = response.BookSchedule;
                        // Reuses the active stored schedule when there is one, otherwise starts a
                        // new record, then overwrites every field listed below from the server
                        // copy.
                        var bookSchedule = BookScheduleDao.GetActive() ?? new BookSchedule();
                        bookSchedule.Note = scheduleServer.Note;
                        bookSchedule.FromAddress = scheduleServer.FromAddress.ToAddress();
                        bookSchedule.ToAddress = scheduleServer.ToAddress.ToAddress();
                        bookSchedule.ToAddress2 = scheduleServer.ToAddress2.ToAddress();
                        bookSchedule.CompanyId = scheduleServer.CompanyId;
                        // ScheduleStartTime is Unix seconds, and ScheduleDate is wrapped in a
                        // DateTimeOffset.
                        bookSchedule.ScheduleDate = new DateTimeOffset(scheduleServer.ScheduleStartTime.Second2DateTime());
                        bookSchedule.VehicleTypeId = scheduleServer.VehicleTypeId;
                        bookSchedule.PriceMin = scheduleServer.MinPrice;
                        bookSchedule.PriceMax = scheduleServer.MaxPrice;
                        bookSchedule.PriceMinInit = scheduleServer.MinPriceInit;
                        bookSchedule.PriceMaxInit = scheduleServer.MaxPriceInit;
                        bookSchedule.PromotionCode = scheduleServer.SaleCode;
                        bookSchedule.PromotionMoney = scheduleServer.ValueSaleCode;
                        bookSchedule.PromotionPercent = scheduleServer.PercentSaleCode;
                        bookSchedule.PromotionType = scheduleServer.TypeSaleCode;
                        bookSchedule.BookId = scheduleServer.BookId;
                        bookSchedule.VehiclePlate = scheduleServer.VehiclePlate;
                        bookSchedule.PrivateCode = scheduleServer.PrivateCode;
                        bookSchedule.DriverName = scheduleServer.DriverName;
                        bookSchedule.DriverMobile = scheduleServer.DriverMobile;
                        
                        BookScheduleDao.Insert(bookSchedule);
                        SessionStore.Current.BookSchedule = bookSchedule;
                        // The schedule is saved, placed in the session, then broadcast under the
                        // "UpdateBookSchedule" message, so subscribers read the state that was
                        // just stored.
                        MessagingCenter.Send(bookSchedule, "UpdateBookSchedule");
                    }
                    else
                    {
                        //Neu trang thao bản đặt lich ve null thi xoa dữ liệu trong db + session
                        BookScheduleDao.Delete();
                        // Clears both the database copy and the session reference so the two stay
                        // in step.
                        SessionStore.Current.BookSchedule = null;
                    }
                    
                    //show popup đóng cửa
                    var workTimeData = response.WorkTimeData;
                    // When the server reports off-time, the popup shows "FromTime-ToTime". It is
                    // awaited, so the news popup below waits until it is done.
                    if (workTimeData != null && workTimeData.IsOffTime)
                    {
                        var resTime = response.WorkTimeData;
                        await LfPopupPage.Show(new OffTimePopupGalteTix(resTime.FromTime + "-" + resTime.ToTime));
                    }

                    //show popup tin tức
                    if(response.NewsV3s == null || response.NewsV3s.Count == 0) return;
                    // Only the first news item is ever displayed. The others only add to the
                    // count.
                    var newsV3 = response.NewsV3s[0];
                    if(newsV3 == null) return;
                    
                    var countNews = response.NewsV3s.Count;
                    // The callback receives the total item count before the time-window check, so
                    // expired items are still counted.
                    callback?.Invoke(countNews);

                    //check qua thoi gian
                    var nowTime = DateTime.Now.ServerCurrentSeconds();
                    // The item is shown only when BeginTime <= now <= EndTime, with all three
                    // values in server seconds.
                    if (newsV3.BeginTime > nowTime || newsV3.EndTime < nowTime)
                    {
                        Logger.Debug("CheckPopupNews Quá hạn thời gian");
                        return;
                    }
                    //Quảng cáo
                    if (newsV3.Type == NewsType.Advertisement)
                    {
                        // Advertisement items open the advertisement modal with the image link and
                        // web link, then stop. They never reach the news popup.
                        BackRouteAdvertiseModal.Show(new BackRouteAdvertiseParam()
                        {
                            LinkImage = newsV3.ExternalLink,
                            LinkWeb = newsV3.LinkWeb
                        });
                        return;
                    }
                    //check danh mục tin tức
                    if ((int) newsV3.Type <= 2)
                    {
                        //POPUP
                        if (string.IsNullOrWhiteSpace(newsV3.Content) && !newsV3.ExternalLink.IsValidImagePath()) return;
                        // Shown only for types whose numeric value is at most 2, and only when
                        // there is text content or a valid image link.
                        await NewsPopupV2.Show(newsV3);
                    }
                });
        }

        /// <summary>
        /// Settable endpoint that SendVersionApp passes to its controller through SetUrl.
        /// </summary>
        public static string VersionUrl { get; set; } = "http://versions.example/";

        /// <summary>
        /// Returns at once unless Utils.IsDebug() is true. Otherwise it uploads the current
        /// BusinessVersion metadata and ignores the outcome.
        /// </summary>
        public static async void SendVersionApp()
        {
            if (!Utils.IsDebug())
            {
                return;
            }

            var businessVersion = SessionStore.Current.BusinessVersion;
            // Every version field comes from the BusinessVersion enum. VersionLib and
            // VersionLibCode both hold its numeric value, Description comes from its
            // DescriptionAttribute, and CreatedDate comes from GetDescription().
            var versionRequest = new VersionModel
            {
                Version = (int) businessVersion,
                VersionCode = Utils.VersionCode.ToString() ?? "",
                VersionLib = ((int) businessVersion).ToString() ?? "",
                VersionLibCode = ((int) SessionStore.Current.BusinessVersion).ToString() ?? "",
                Author = Strings.AboutCopyright,
                CurrentAppType = CurrentAppType.PartnerGalteTix,
                Description = (businessVersion).GetEnumAttribute<DescriptionAttribute>()
                    ?.Description,
                CreatedDate = businessVersion.GetDescription()
            };

            await new VersionRalririxAppUpsertController()
                .SetUrl(VersionUrl)
                .OnSubscribe(versionRequest)
                .OnError((i, response) => { })
                .OnComplete(response => { });
        }

        /// <summary>
        /// Parses a promotion code stored as JSON. If parsing throws, the whole input string is
        /// used as the code itself, with type Money.
        /// </summary>
        public static PromotionCodeModel ConvertJsonCode(string jsonCode)
        {
            try
            {
                return JsonConvert.DeserializeObject<PromotionCodeModel>(jsonCode);
            }
            catch (Exception)
            {
                return new PromotionCodeModel
                {
                    Code = jsonCode,
                    PromoteType = PromoteType.Money
                };
            }
        }

        /// <summary>
        /// iOS restarts through PageMap. All other platforms restart through NativeHelperService.
        /// </summary>
        public static async void RestartApp()
        {
            if (Utils.iOS)
            {
                PageMap.RestartApp();
            }
            else
            {
                NativeHelperService.RestartApp();
            }
        }

        /// <summary>
        /// Hàm convert giá trị từ model VehicleWithPriceV2 Sang model VehicleWithPrice để xử lý UI
        /// </summary>
        public static List<VehicleWithPrice> VehicleWithPriceV2ToVehicleWithPrice(List<VehicleWithPriceV3> model)
        {
            // Maps server vehicle-price items to the UI model. Null or empty input gives an empty
            // list, never null.
            var result = new List<VehicleWithPrice>();
            if (model == null || model.Count <= 0)
            {
                return result;
            }

            foreach (var item in model)
            {
                // DriverPrice is copied into PriceDriver. The other three fields keep their names.
                result.Add(new VehicleWithPrice
                {
                    CarType = item.CarType,
                    Price = item.Price,
                    PriceType = item.PriceType,
                    PriceDriver = item.DriverPrice
                });
            }

            return result;
        }

        /// <summary>
        /// The local names are crossed: addressAvailable tests Name and nameAvailable tests
        /// FormattedAddress. Read each branch with that in mind. A null address returns
        /// defaultValue.
        /// </summary>
        public static string GetDisplayAddress(Address address, string defaultValue = "")
        {
            if (address == null) return defaultValue;
            var addressAvailable = !string.IsNullOrEmpty(address.Name);
            var nameAvailable = !string.IsNullOrEmpty(address.FormattedAddress);
            var addressShort = addressAvailable ? address.Name : defaultValue;
            var nameNormal = nameAvailable ? address.FormattedAddress : defaultValue;
            var addressConfig = ConfigParam.GetAddressConfig();
            // The configured display type chooses the primary field. Address and the default case
            // prefer FormattedAddress, and Name prefers Name. Each falls back to the other field,
            // or to defaultValue when that field is empty.
            switch (addressConfig.AddressDisplayType)
            {
                case AddressDisplayType.Address:
                    return nameAvailable ? address.FormattedAddress : addressShort;
                case AddressDisplayType.Name:
                    return addressAvailable ? address.Name : nameNormal;
                case AddressDisplayType.NameAndAddress:
                    // For Name "Cafe" and FormattedAddress "12 Main" this gives "Cafe (12 Main)".
                    // If the formatted text already contains "Cafe", or Name is empty, only the
                    // formatted text is returned.
                    return addressAvailable && !nameNormal.Contains(addressShort)
                        ? address.Name + " (" + nameNormal + ")"
                        : nameNormal;
                default:
                    return nameAvailable ? address.FormattedAddress : addressShort;
            }
        }

        public static string GetDisplayAddress(BaAddress address, string defaultValue = "")
        {
            // A non-blank CustomName, localized with GetLang, takes precedence over Name before
            // the address is passed to the Address overload.
            return GetDisplayAddress(new Address
            {
                FormattedAddress = address.FormattedAddress,
                Name = string.IsNullOrWhiteSpace(address.CustomName)
                    ? address.Name
                    : address.CustomName.GetLang()
            }, "");
        }

        /// <summary>
        /// Returns fixed short day labels rather than Strings resources, so the result does not
        /// follow the app language.
        /// </summary>
        public static string GetDayName(DayOfWeek dayOfWeek)
        {
            string dayName = string.Empty;

            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    dayName = "Thứ 2";
                    break;
                case DayOfWeek.Tuesday:
                    dayName = "Thứ 3";
                    break;
                case DayOfWeek.Wednesday:
                    dayName = "Thứ 4";
                    break;
                case DayOfWeek.Thursday:
                    dayName = "Thứ 5";
                    break;
                case DayOfWeek.Friday:
                    dayName = "Thứ 6";
                    break;
                case DayOfWeek.Saturday:
                    dayName = "Thứ 7";
                    break;
                case DayOfWeek.Sunday:
                    dayName = "CN";
                    break;
            }

            return dayName;
        }

        /// <summary>
        /// Maps 1 to 12 to the fixed labels "T1" to "T12". Any other number gives an empty string.
        /// </summary>
        public static string GetMonthName(int month)
        {
            string monthDay = string.Empty;
            switch (month)
            {
                case 1:
                    monthDay = "T1";
                    break;
                case 2:
                    monthDay = "T2";
                    break;
                case 3:
                    monthDay = "T3";
                    break;
                case 4:
                    monthDay = "T4";
                    break;
                case 5:
                    monthDay = "T5";
                    break;
                case 6:
                    monthDay = "T6";
                    break;
                case 7:
                    monthDay = "T7";
                    break;
                case 8:
                    monthDay = "T8";
                    break;
                case 9:
                    monthDay = "T9";
                    break;
                case 10:
                    monthDay = "T10";
                    break;
                case 11:
                    monthDay = "T11";
                    break;
                case 12:
                    monthDay = "T12";
                    break;
            }

            return monthDay;
        }
        /// <summary>
        /// Reports whether the assembly that defines BaseApp embeds a manifest resource with
        /// exactly this name. The match is ordinal and case-sensitive, and a blank name returns
        /// false.
        /// </summary>
        public static bool CheckResource(string resourceName)
        {
            if (string.IsNullOrWhiteSpace(resourceName))
            {
                return false;
            }

            Logger.Debug("CheckResource resourceName =>>>>", resourceName);
            // The full name list is fetched twice, once for logging and once for the scan, and
            // each name is logged while it is compared.
            var assembly = typeof(BaseApp).GetTypeInfo().Assembly;
            var assemblyName = assembly.GetName().Name;
            Logger.Debug("CheckResource assemblyName =>>>>", assemblyName);
            Logger.Debug("CheckResource GetManifestResourceNames =>>>>", assembly.GetManifestResourceNames());
            foreach (var res in assembly.GetManifestResourceNames())
            {
                Logger.Debug("CheckResource res =>>>>", res);
                if (res == resourceName)
                {  
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only on iOS when the developer config lists this user's phone as a review account.
        /// </summary>
        public static bool iOSReviewer(this User user)
        {
            return Utils.iOS && ConfigParam.GetDeveloperConfig().IsUserNameReview(user.Phone);
        }

        /// <summary>
        /// On iOS the name is rebuilt as family, middle and given name joined by single spaces,
        /// with blank parts dropped. Other platforms use the contact's DisplayName.
        /// </summary>
        public static string GetContactDisplayName(this global::Xamarin.Essentials.Contact contact)
        {
            if (Utils.iOS)
            {
                var nameContactOs = new List<string>
                    {
                        contact.FamilyName,
                        contact.MiddleName,
                        contact.GivenName
                    }
                    .Where(s => !string.IsNullOrWhiteSpace(s));
                return string.Join(" ", nameContactOs);
            }

            return contact.DisplayName;
        }

        public static string GetWellComeTitle()
        {
            var hour = DateTime.Now.Hour;
            var minute = DateTime.Now.Minute;
            if (hour < 12)
                return Strings.GoodMorningTitle;
            // Before 12:00 gives morning. 12:00 to 18:29 gives afternoon. From 18:30 on gives
            // night.
            return hour < 18 || (hour == 18 && minute < 30) ? Strings.GoodAfternoonTitle : Strings.GoodNightTitle;
        }

        /// <summary>
        /// Thickness is a struct, so def is a copy and the caller's value is unchanged. Android
        /// returns it as is.
        /// </summary>
        public static Thickness GetPaddingBottomBySafeArea(Thickness def)
        {
            if (AndroidVersion.Android)
            {
                return def;
            }
            // On other platforms the device safe-area bottom inset is added to the existing bottom
            // padding.
            var safeArea = NativeHelperService.Current.GetSafeAreaInset();
            def.Bottom = def.Bottom + safeArea.Bottom;
            return def;
        }

        /// <summary>
        /// A blank name falls back to the phone. A gender prefix is added only when the account
        /// config's IsMrs flag is on, and only for Male or Female.
        /// </summary>
        public static string GetFullName(string userName, string userPhone, GenderType userGender)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return userPhone;
            }
            var accConfig = ConfigParam.GetAccountConfig();
            var prefixName = "";
            if (accConfig.IsMrs)
            {
                switch (userGender)
                {
                    case GenderType.Male: //MR hoặc Mr
                        // The comparison ignores case through ToUpper. For a male user named "mr
                        // X", the localized Mr prefix or a plain "MR " is already present, so no
                        // second prefix is added.
                        if (userName.ToUpper().StartsWith(Strings.Mr.ToUpper() + " ") ||
                            userName.ToUpper().StartsWith("MR ")) break;
                        prefixName = Strings.Mr + " ";
                        break;
                    case GenderType.Female:
                        // The female check also accepts a leading "MS ", so a name like "Ms X" is
                        // left without an extra prefix.
                        if (userName.ToUpper().StartsWith(Strings.Mrs.ToUpper() + " ") ||
                            userName.ToUpper().StartsWith("MS ")) break;
                        prefixName = Strings.Mrs + " ";
                        break;
                    default:
                        prefixName = string.Empty;
                        break;
                }
            }

            return prefixName + userName;
        }

        /// <summary>
        /// Same rules as the string overload, but without the check for an existing prefix, so a
        /// stored "Mr X" becomes the prefix plus "Mr X". A null user gives an empty string.
        /// </summary>
        public static string GetFullName(this User user)
        {
            if (user == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrWhiteSpace(user.Name))
            {
                return user.Phone;
            }
            var prefixName = "";
            var accConfig = ConfigParam.GetAccountConfig();
            if (accConfig.IsMrs)
            {
                switch (user.Gender)
                {
                    case GenderType.Male:
                        prefixName = Strings.Mr + " ";
                        break;
                    case GenderType.Female:
                        prefixName = Strings.Mrs + " ";
                        break;
                    default:
                        prefixName = string.Empty;
                        break;
                }
            }
            return prefixName + user.Name;
        }

        /// <summary>
        /// Needs a network connection, then asks for confirmation before contacting the server.
        /// Offline, it only shows a toast.
        /// </summary>
        public static async void LogoutExecute()
        {
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.SConfirmNotNetwork);
                return;
            }

            await PairDialog.Get().SetMessage(Strings.UserProfileManagerLogoutAlert)
                .SetAcceptAction(async popup =>
                {
                    // Sends RemoveAccRequest with the session phone, country code "84" and
                    // password, and shows the waiting indicator.
                    await new DeleteController()
                        .IsWaiting(true)
                        .OnSubscribe(new RemoveAccRequest
                        {
                            PhoneNumber = Storage.SessionStore.User.Phone,
                            CountryCode = "84",
                            Password = Storage.SessionStore.User.Password
                        })
                        .OnError((i, res) => { Toast.Show(Strings.UserLogoutProfileFail); })
                        .OnComplete(response =>
                        {
                            // Status 0 counts as failure and leaves all local data in place.
                            if (response.Status == 0)
                            {
                                Toast.Show(Strings.UserLogoutProfileFail);
                                return;
                            }

                            Toast.Show(Strings.UserLogoutProfileSucceed);
                            // On success, the user, booking history, address history, scheduled
                            // orders and order trips are deleted, then the session is cleared. The
                            // restart comes last, so it starts with no stored state.
                            UserDao.DeleteAll();
                            BookedHistoryDao.DeleteAll();
                            AddressHistoryDao.DeleteAll();
                            ScheduleOrderDao.DeleteAll();
                            OrderTripDao.DeleteAll();
                            SessionStore.ClearState();
                            RestartApp();
                        });
                }).ShowAsync();
        }

        public static string FormatMoney(double number)
        {
            return Utils.FormatMoney(number);
        }

        /// <summary>
        /// Checks the user against the gratitude config. Date of birth and email block only when
        /// the config both enables and requires that field. A null user gives false.
        /// </summary>
        public static bool IsAccountInfoSufficient(this User user)
        {
            var gratitudeConfig = ConfigParam.GetGratitudeConfig();
            if (user == null)
            {
                return false;
            }

            if (gratitudeConfig.IsName && gratitudeConfig.IsRequiredName &&
                user == null)
            {
                return false;
            }
            
            Logger.Debug("DateOfBirth User ==> " + user.Birth.ToString());
            
            if (gratitudeConfig.IsDob && gratitudeConfig.IsRequiredDob &&
                user.Birth == null)
            {
                return false;
            }

            if (gratitudeConfig.IsEmail && gratitudeConfig.IsRequiredEmail &&
                string.IsNullOrEmpty(user.Email))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Expression-bodied property, so every access builds a new dictionary from the current
        /// Strings values and a language change is picked up.
        /// </summary>
        public static IDictionary<GenderType, string> MapGenderEnum => new Dictionary<GenderType, string>
        {
            {GenderType.Male, Strings.Male},
            {GenderType.Female, Strings.Female},
            {GenderType.Other, Strings.Other}
        };

        /// <summary>
        /// Closes every open popup first, then shows a blocking update notice that cannot be closed
        /// by tapping the background.
        /// </summary>
        public static async void ShowSyncUpdatingNotify()
        {
            await LfPopupPage.DismissAll();
            // Accept opens the call popup with this method as its argument. Tapping the title
            // opens the developer page, and cancel stops the app.
            await PairDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetTitle(Strings.Notify)
                .SetTitleStyle(new TitleStyle {TextColor = Color.DarkRed})
                .SetMessage(new List<PopupMessageModel>
                {
                    new PopupMessageModel {Message = Strings.UpdatingSoftwareStart},
                    new PopupMessageModel
                    {
                        Message = Strings.AppName,
                        TextColor = Color.Brown,
                        FontAttributes = FontAttributes.Bold
                    },
                    new PopupMessageModel {Message = Strings.UpdatingSoftwareEnd}
                })
                .SetAcceptLabel(Strings.BtnCall)
                .SetAcceptAction(a => { PageMap.ShowCallPopup(ShowSyncUpdatingNotify); })
                .SetCancelLabel(Strings.BtnFinish)
                .SetTitleAction(popup => PageMap.ToDeveloper())
                .SetCancelAction(a => { NativeHelperService.StopApp(); }).Show();
        }

        /// <summary>
        /// Auto-fills one digit per entry box from a received SMS. Only the first candidate from
        /// Utils.FilterListNumber whose length equals the number of boxes is used. Nothing is
        /// written when no candidate fits.
        /// </summary>
        public static async void FillSmsToForm(string sms, List<BackspaceListenerEntry> entries)
        {
            var matches = Utils.FilterListNumber(sms);
            if (matches.Empty() || entries.Empty())
            {
                return;
            }

            // If the candidates are "99" and "4821" and there are 4 entries, "4821" is chosen and
            // "4" goes into the first box.
            var filtered = matches.FirstOrDefault(s => s.Length == entries.Count);
            if (filtered != null)
            {
                for (var i = 0; i < filtered.Length; i++)
                {
                    if (i >= entries.Count) break;
                    entries[i].Text = filtered[i].ToString();
                    // The 10 ms pause between boxes means the text is set one box at a time rather
                    // than all at once.
                    await Task.Delay(10);
                }
            }
        }

        /// <summary>
        /// Same selection rule as FillSmsToForm but returns the matching string. It gives an empty
        /// string when nothing matches or length is not positive.
        /// </summary>
        public static string GetFillSmsToForm(string sms, int length)
        {
            var matches = Utils.FilterListNumber(sms);
            if (matches.Empty() || length <= 0)
            {
                return string.Empty;
            }

            var filtered = matches.FirstOrDefault(s => s.Length == length);
            
            return filtered ?? string.Empty;
        }

        /// <summary>
        /// Hien thi message hien ra popup và gọi số Tổng đài
        /// </summary>
        /// <param name="message"></param>
        public static void ShowAlertAndCall(string message)
        {
            // The dialog's ShowAsync task is not awaited. Accept opens the call popup with a null
            // argument.
            PairDialog.Get().SetMessage(message)
                .SetAcceptLabel(Strings.BtnCall)
                .SetAcceptAction(popup => PageMap.ShowCallPopup(null)).ShowAsync();
        }

        /// <summary>
        /// Get Version With System
        /// </summary>
        /// <returns>Environment.Version: version.version</returns>
        public static string GetVersionWithSystem()
        {
            // Outside the go-live environment the result is prefixed with SharedCache's
            // environment name, as "{env}.{version}".
            if (!ConnectionEnvUtils.IsGoLive(SharedCache.ConnectionEnv))
            {
                return $"{SharedCache.ConnectionEnv}.{AppInfo.VersionString}";
            }

            // In go-live with the Go connection type the plain app version is returned. Any other
            // type is prefixed, as "{type}.{version}".
            if (NetStore.ConnectionEnvType == ConnectionEnvType.Go)
            {
                return AppInfo.VersionString;
            }

            return $"{NetStore.ConnectionEnvType}.{AppInfo.VersionString}";
        }
    }
}
