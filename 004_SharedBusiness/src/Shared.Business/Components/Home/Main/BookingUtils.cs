/*
 * Static helpers behind the booking flow, which read and change the shared session booking
 * (SessionStore.ActiveBooked) as one mutable state. They pick map and vehicle icons, estimate
 * drive time and distance, and validate a booking before it is sent. They build and send price and
 * pre-booking check requests, write address and other-passenger history, open address search and
 * share pages, and reset the booking for a new trip. Most helpers touch the session booking
 * directly, so the order of calls matters: addresses and vehicle type should be set before price
 * requests, and validation before the book-now reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.ViewCar.TripInfoView;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Business.VersionConfig;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Controller.Wallet;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Model;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using FontDimen = Shared.Core.Resources.FontDimen;
using PromotionActionType = Shared.Connect.Constant.PromotionActionType;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Home.Main
{
    public static class BookingUtils
    {
        /// <summary>
        /// Maps a car icon index to an image. Several indexes share one image, such as both
        /// tracking indexes and both contract-car indexes. IcOnMap reads from it.
        /// </summary>
        public static readonly IDictionary<CarTypeIconIndex, string> MapCarIcon = new Dictionary<CarTypeIconIndex, string>
        {
            {CarTypeIconIndex.IcCarTracking, Images.IcCarTracking},
            {CarTypeIconIndex.IcCarTracking1, Images.IcCarTracking},

            {CarTypeIconIndex.IcContractCar2, Images.IcContractCar},
            {CarTypeIconIndex.IcContractCar3, Images.IcContractCar},
            {CarTypeIconIndex.IcBikeNear, Images.IcBikeNear},

            {CarTypeIconIndex.IcSmartCar, Images.IcSmartCar},
            {CarTypeIconIndex.IcVipCar, Images.IcVipCar},
            {CarTypeIconIndex.IcCarSevenSeat, Images.IcCarSevenSeat},

            {CarTypeIconIndex.IcTruckCar, Images.IcTruckCar},
            {CarTypeIconIndex.IcTramCar, Images.IcTramCar},
        };

        /// <summary>
        /// Reads SessionStore on every access, so a replaced session booking is picked up at once
        /// rather than cached here.
        /// </summary>
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// Fetched from ConfigParam on every access. GetVehicleResource reads it for the tint flag.
        /// </summary>
        public static BookingPageConfig BookingPageConfig => ConfigParam.GetBookingPageConfig();

        /// <summary>
        /// The int is cast to the enum without a range check, so any value can be looked up. When
        /// the lookup gives a null or blank icon, the caller's define is used, and IcCarTracking
        /// when define is also null.
        /// </summary>
        public static string IcOnMap(int type, string define = null)
        {
            var icon = MapCarIcon.TryGet((CarTypeIconIndex) type);
            return string.IsNullOrWhiteSpace(icon) ? define ?? Images.IcCarTracking : icon;
        }

        /// <summary>
        /// Returns an estimated travel time in whole minutes, never below 1, for a distance that
        /// the inline comments treat as metres and a landmark speed in km/h. Example: 3000 m with
        /// multiplier 1.2 gives 3600 m; at 36 km/h that is 3600*3600/36000 = 360 s, plus
        /// AdditionTime 60 gives 420 s, which is 7 minutes.
        /// </summary>
        public static int CalcMovingTime(double minDistance)
        {
            // The landmark comes from the session booking. When it is null, a landmark built from
            // the default constants stands in.
            var landmark = SessionStore.ActiveBooked.GetLandmark();
            if (landmark == null)
            {
                landmark = new Landmark
                {
                    AverageSpeed = Constants.VehicleAverageSpeed,
                    DistanceMultiplier = Constants.RatioDistance,
                    AdditionTime = Constants.AdditionTimeDefault,
                };
            }

            // Tính quãng thực tế
            var dis = minDistance;
            // A multiplier of zero or less is ignored, so the straight distance is used as it is.
            if (landmark.DistanceMultiplier > 0)
            {
                dis *= landmark.DistanceMultiplier;
            }

            // Tính thời gian đi chuyển = S/V
            if (landmark.AverageSpeed <= 0)
            {
                // This writes the default speed back into the landmark object itself, which is the
                // session's landmark when one exists. It also keeps the division below away from
                // zero or a negative speed.
                landmark.AverageSpeed = Constants.VehicleAverageSpeed;
            }

            // giây
            // 1h = 3600s.  .. 1km = 1000m  =>  V0[km/h]*1000m/3600s => V[m/s]
            var times = (int)Math.Floor(dis * 3600 / (landmark.AverageSpeed * 1000) + landmark.AdditionTime);
            // Clamping to 60 s here, and to 1 minute below, means even a zero distance reports one
            // minute. Integer division then drops partial minutes, so 119 s gives 1.
            if (times <= 60)
            {
                times = 60; // 60s == 1 phút
            }

            var mins = times / 60; // Phút
            if (mins <= 1)
            {
                mins = 1;
            }

            return mins;
        }

        /// <summary>
        /// Straight-line distance from the vehicle's current position to the pickup, in metres
        /// scaled by Constants.RatioDistance. Returns 0 when no vehicle is assigned. SrcAddress is
        /// read without a null check, so a pickup address is expected.
        /// </summary>
        public static double DistanceFromVehicleToStartLocation(this ActiveBookedStore active)
        {
            if (active.VehicleInfo == null)
            {
                return 0;
            }

            var vi = active.VehicleInfo;
            return Location.CalculateDistance(active.SrcAddress.Lat, active.SrcAddress.Lng,
                vi.CurrentLocation.Latitude, vi.CurrentLocation.Longitude, DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance;
        }

        /// <summary>
        /// Same calculation as the pickup version, but measured to the destination. Returns 0 when
        /// either the vehicle or the destination is missing.
        /// </summary>
        public static double DistanceFromVehicleToFinishLocation(this ActiveBookedStore active)
        {
            if (active.VehicleInfo == null || active.DstAddress == null)
            {
                return 0;
            }

            var vi = active.VehicleInfo;
            return Location.CalculateDistance(active.DstAddress.Lat, active.DstAddress.Lng, vi.CurrentLocation.Latitude, vi.CurrentLocation.Longitude,
                DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance;
        }

        /// <summary>
        /// Order matters: the pickup is cached as the last location and the state reset to Start
        /// before history is written and the caller's action runs. The action may be null.
        /// </summary>
        public static void ShowTaxiOnMap(Action action)
        {
            SharedCache.LastLocation = ActiveBooked.SrcAddress;
            ActiveBooked.State = BookedStep.Start;
            AddAddressToHistory();
            action?.Invoke();
        }

        /// <summary>
        /// Destinations are saved only when the first destination is valid, and the second only
        /// when both are valid. The pickup address is always saved, last.
        /// </summary>
        public static void AddAddressToHistory()
        {
            if (SessionStore.ActiveBooked.IsValidDstAddress())
            {
                AddressHistoryDao.InsertAddressHistory(SessionStore.ActiveBooked.DstAddress);
                if (SessionStore.ActiveBooked.IsValidDstAddress2())
                {
                    AddressHistoryDao.InsertAddressHistory(SessionStore.ActiveBooked.DstAddress2);
                }
            }

            AddressHistoryDao.InsertAddressHistory(SessionStore.ActiveBooked.SrcAddress);
        }

        /// <summary>
        /// Records a passenger booked on someone else's behalf, keyed to the logged-in user's
        /// phone. A null user or a blank phone stores nothing. With no payment item the method text
        /// falls back to the self-checkout string, and the time is stored in seconds.
        /// </summary>
        public static void SaveOtherUserToHistory(User otherUser, PaymentTypesItem paymentTypesItem)
        {
            if (string.IsNullOrWhiteSpace(otherUser?.Phone))
            {
                return;
            }

            BookOtherHistoryDao.InsertOrUpdate(new BookOtherHistory
            {
                UserPhone = SessionStore.User.Phone,
                Name = otherUser.Name,
                PhoneNumber = otherUser.Phone,
                PaymentMethod = paymentTypesItem != null ? paymentTypesItem.PaymentName.GetLang() : Strings.SelfCheckout,
                IsPayWithCard = otherUser.IsPayWithCard,
                Datetime = DateTime.Now.CurrentSeconds(),
            });
        }

        /// <summary>
        /// Callers cannot await this method. The timestamp is stamped before the dialog awaits, so
        /// any call within 10 seconds of the last one returns without showing a second dialog.
        /// </summary>
        public static async void RequireRegister()
        {
            if (DateTime.Now.CurrentSeconds() - SessionStore.Current.TimeShowDialog <= 10)
            {
                return;
            }

            SessionStore.Current.TimeShowDialog = DateTime.Now.CurrentSeconds();
            await UnitDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetMessage(Strings.BookedTaxiScheduleLoginFail)
                .SetAcceptAction(popup =>
                {
                    // Accepting ends the current booking, removes all stored users and restarts
                    // the app, so the user returns logged out.
                    ActiveBooked.ResetWhenFinishBooking();
                    UserDao.DeleteAll();
                    UiUtils.RestartApp();
                })
                .SetAcceptLabel(Strings.BtnConfirm)
                .Show();
        }

        /// <summary>
        /// A booking area is supported only with a vehicle type, a route with a non-zero id and a
        /// landmark with a non-zero id. On failure it shows a toast and returns false.
        /// </summary>
        public static bool IsSupportArea()
        {
            if (ActiveBooked.VehicleType == null || ActiveBooked.Route == null || ActiveBooked.Route.RouteId == 0
                                                 || ActiveBooked.GetLandmark() == null || ActiveBooked.GetLandmark().LandmarkId == 0)
            {
                Toast.Show(Strings.BookNotSupportAre);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For an inactive user it returns false at once, without waiting for the dialog.
        /// Dismissing clears the schedule flag. Accepting removes stored users, booked history and
        /// address history, then restarts the app so the user can register.
        /// </summary>
        public static bool IsValidAccount()
        {
            if (SessionStore.User.IsActive)
            {
                return true;
            }

            PairDialog.Get()
                .SetMessage(Strings.BookCreateUserAlert)
                .SetCancelLabel(Strings.BtnDismiss)
                .SetCancelAction((popup) => { ActiveBooked.IsSchedule = false; })
                .SetAcceptLabel(Strings.UserRegisterTitle)
                .SetAcceptAction(popup =>
                {
                    UserDao.DeleteAll();
                    BookedHistoryDao.DeleteAll();
                    AddressHistoryDao.DeleteAll();
                    UiUtils.RestartApp();
                })
                .ShowAsync();

            return false;
        }

        /// <summary>
        /// A null or non-positive rating shows as "5.0". Other values are formatted to one decimal
        /// in the current culture, so 4.26 gives "4.3", or "4,3" where comma is the decimal
        /// separator.
        /// </summary>
        public static string FormatRating(float? rating)
        {
            var r = rating ?? 0;
            return r <= 0 ? "5.0" : $"{r:0.0}".Trim();
        }

        /// <summary>
        /// Takes metres and shows kilometres through the DistanceAb format string, so 2500 becomes
        /// the formatted 2.5. Zero or negative input gives the literal "0 km".
        /// </summary>
        public static string FormatDistance(double distance)
        {
            if (distance <= 0)
            {
                return "0 km";
            }

            distance /= 1000;
            return string.Format(Strings.DistanceAb, distance.FormatDistanceV2());
        }

        /// <summary>
        /// Returns the leading decimal digit of the absolute id, which the callers read as a seat
        /// count. For example, 4123 gives 4, 2 gives 2 and 0 gives 0.
        /// </summary>
        public static int GetSeatNumber(int vehicleId)
        {
            var s = Math.Abs(vehicleId);
            for (; s >= 10; s /= 10)
            {
            }

            return s;
        }

        /// <summary>
        /// A leading digit of 2 selects the motorbike icon. Any other digit selects the generic
        /// all-types icon.
        /// </summary>
        public static string GetIconBySeatNumber(int vehicleId)
        {
            var seat = GetSeatNumber(vehicleId);
            return seat == 2 ? Core.Resources.Images.IcMotorbikeType : Business.Resources.Images.IcTypeAll;
        }

        /// <summary>
        /// Same rule as GetIconBySeatNumber, but for history lists, so non-two-seat vehicles get
        /// the car icon instead of the generic one.
        /// </summary>
        public static string GetIconBySeatNumberHistory(int vehicleId)
        {
            var seat = GetSeatNumber(vehicleId);
            return seat == 2 ? Core.Resources.Images.IcMotorbikeType : Core.Resources.Images.IcCarType;
        }

        /// <summary>
        /// Icon precedence is a valid remote image link first, then IconCode, then the caller's
        /// default. A null vehicle or option also returns the default.
        /// </summary>
        public static string GetIconSource(this VehicleType vehicleType, string defaultSource = null)
        {
            if (vehicleType?.VehicleTypeOption == null)
            {
                return defaultSource;
            }

            if (vehicleType.VehicleTypeOption.ImageLink.IsValidImagePath())
            {
                return vehicleType.VehicleTypeOption.ImageLink;
            }

            if (!string.IsNullOrWhiteSpace(vehicleType.IconCode))
            {
                return vehicleType.IconCode;
            }

            return defaultSource;
        }

        /// <summary>
        /// Returns the icon plus the tint to draw it with. A remote image link is always left
        /// untinted. Every other source, including the seat-number fallback, is tinted Primary when
        /// BookingPageConfig.IsVehicleTintColor is set, and transparent otherwise.
        /// </summary>
        public static Tuple<string, Color> GetVehicleResource(this VehicleType vehicleType)
        {
            if (vehicleType == null)
            {
                return new Tuple<string, Color>(Images.IcTypeAll, BookingPageConfig.IsVehicleTintColor ? Colors.Primary : Color.Transparent);
            }

            if (vehicleType.VehicleTypeOption == null)
            {
                return new Tuple<string, Color>(GetIconBySeatNumber(vehicleType.Seat), BookingPageConfig.IsVehicleTintColor ? Colors.Primary : Color.Transparent);
            }

            if (vehicleType.VehicleTypeOption.ImageLink.IsValidImagePath())
            {
                return new Tuple<string, Color>(vehicleType.VehicleTypeOption.ImageLink, Color.Transparent);
            }

            if (!string.IsNullOrWhiteSpace(vehicleType.IconCode))
            {
                return new Tuple<string, Color>(vehicleType.IconCode, BookingPageConfig.IsVehicleTintColor ? Colors.Primary : Color.Transparent);
            }

            return new Tuple<string, Color>(GetIconBySeatNumber(vehicleType.Seat), BookingPageConfig.IsVehicleTintColor ? Colors.Primary : Color.Transparent);
        }

        /// <summary>
        /// Takes every digit of the id except the last seven and checks that they parse to 1.
        /// Example: 10000000 has 8 digits, which leaves "1", so it returns true, while 100000000
        /// leaves "10", so it returns false. Ids shorter than 8 digits always return false.
        /// </summary>
        public static bool IsAll(this VehicleType vehicleType)
        {
            var id = vehicleType.VehicleId.ToString();
            var kL = 8;
            if (id.Length < kL)
            {
                return false;
            }

            var list = new List<char>();
            // Collecting from the right and then reversing rebuilds the prefix id[0..Length-8] in
            // its original order.
            for (var i = id.Length - kL; i >= 0; i--)
            {
                list.Add(id[i]);
            }

            list.Reverse();
            return int.Parse(string.Join("", list)) == 1;
        }

        /// <summary>
        /// Finds the route's "all types" vehicle id, or 0 when the route has no vehicles or none
        /// matches IsAll. The returned list is sorted in place by the Increase comparison of
        /// VehicleId before the first match is taken.
        /// </summary>
        public static int GetAllVehicleType(this ActiveBookedStore store)
        {
            var all = store.GetVehiclesInRoute();
            if (all == null || all.Count == 0)
            {
                return 0;
            }

            all.Sort((a, b) => (a.VehicleId).Increase(b.VehicleId));
            var item = all.Find(item => item.IsAll());
            return item == null ? 0 : item.VehicleId;
        }

        /// <summary>
        /// Builds the same request as the price call, adds the current promotion code, the wallet
        /// flag and the booking's trip type, and posts it with a waiting dialog showing the
        /// validation message.
        /// </summary>
        public static async Task<HttpResponse<CheckBeforeBookOrderResponse>> CheckBeforeBookOrder(PromotionActionType type = PromotionActionType.Live, bool isWallet = false)
        {
            var r = GetCheckPriceAndSaleOffCodeRequestV5(type, ActiveBooked.PromotionStore?.Code);
            r.IsWallet = isWallet;
            r.BookTripType = ActiveBooked.BookTripType;

            var response = await new CheckBeforeBookOrderController()
                .IsWaiting(true)
                .SetWaitingMessage(Strings.CheckingDataValidateBeforeBooking)
                .Post(r);

            return response;
        }

        /// <summary>
        /// Price lookup for the default category. The trip type is forced to CategoryDefault and
        /// default parameter values are used, whatever the session booking holds.
        /// </summary>
        public static async Task<HttpResponse<CheckPriceAndSaleOffCodeResponseV5>> GetPriceAndSaleOffCode(PromotionActionType type = PromotionActionType.Live,
            string code = null)
        {
            var r = GetCheckPriceAndSaleOffCodeRequestV5(type, code);
            r.BookTripType = BookTripType.CategoryDefault;
            return await GetPriceAndSaleOffCode(r, new Home.BookConfirm.PriceAndSaleOffCodeParam());
        }

        /// <summary>
        /// Snapshot of the session booking for price requests. With no vehicle type the car type
        /// falls back to GetAllVehicleType, which may be 0. A missing company, route, destination
        /// or second destination becomes 0 or (0,0). Utilities stays null when the booking has no
        /// utility list, and the payment method is 0 when there is no order trip. SrcAddress must
        /// be set.
        /// </summary>
        public static CheckPriceAndSaleOffCodeRequestV5 GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType type = PromotionActionType.Live, string code = null)
        {
            var user = SessionStore.User;
            var r = new CheckPriceAndSaleOffCodeRequestV5
            {
                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = code ?? string.Empty,
                UserName = user.Phone,
                Password = user.Password,
                CarTypeId = ActiveBooked.VehicleType?.VehicleId ?? ActiveBooked.GetAllVehicleType(),
                RouterId = ActiveBooked.Route?.RouteId ?? 0,
                FromCoordinate = new LatLngFloat5Dot(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                ToCoordinate = new LatLngFloat5Dot(ActiveBooked.DstAddress?.Lat ?? 0, ActiveBooked.DstAddress?.Lng ?? 0),
                DistanceBefore = ActiveBooked.DistanceAb,
                PromoteUseType = type,
                OtherCoordinate = new LatLngFloat5Dot(ActiveBooked.DstAddress2?.Lat ?? 0, ActiveBooked.DstAddress2?.Lng ?? 0),
                Utilities = ActiveBooked.UtilitiesServices?.Select(service => new UtilityRequestItem
                {
                    UtilityId = service.ServerId,
                    Amount = service.Amount,
                }).ToList(),
                PaymentMethod = (PaymentAppId)(ActiveBooked.OrderTrip?.PaymentMethod ?? 0),
            };

            return r;
        }

        public static async Task<HttpResponse<CheckPriceAndSaleOffCodeResponseV5>> GetPriceAndSaleOffCode(CheckPriceAndSaleOffCodeRequestV5 request, Home.BookConfirm.PriceAndSaleOffCodeParam param)
        {
            // IsChangeAddress is copied from the parameter onto the request before either endpoint
            // is chosen, so both versions receive it.
            request.IsChangeAddress = param.IsChangeAddress;

            // While the V2024080200 API flag is enabled, the V6 endpoint handles the call and the
            // V5 controller is skipped. Both return the V5 response type.
            if (VersionApi.V2024080200.IsEnable())
            {
                return await GetPriceAndSaleOffCodeV6(request, param);
            }

            var httpResponse = await new CheckPriceAndSaleOffCodeV5Controller().IsWaiting(param.IsWaitingDialog).Post(request);

            return httpResponse;
        }

        // Trả về bảng tính giá áp dụng cả Wallet Promotion
        public static async Task<HttpResponse<CheckPriceAndSaleOffCodeResponseV5>> GetPriceAndSaleOffCodeV6(CheckPriceAndSaleOffCodeRequestV5 request, Home.BookConfirm.PriceAndSaleOffCodeParam param)
        {
            var httpResponse = await new CheckPriceAndSaleOffCodeV6Controller().IsWaiting(param.IsWaitingDialog)
                .Post(request);

            return httpResponse;
        }

        /// <summary>
        /// Copies the session booking into a ScheduleOrder. Both polylines are set to null, the
        /// user id is the session phone, and the landmark id comes from ActiveRegion. Company is
        /// read without a null check, so it must be set, while a missing vehicle type or route
        /// becomes 0.
        /// </summary>
        public static ScheduleOrder ConvertBookedHistory2ScheduleOrder(this ActiveBookedStore store)
        {
            return new ScheduleOrder
            {
                BookId = store.BookCode,
                UserId = SessionStore.User.Phone,
                SrcAddress = store.SrcAddress,
                DstAddress = store.DstAddress,
                Comment = store.Comment,
                PromotionStore = store.PromotionStore,
                Distance = store.DistanceAb,
                VehicleId = store.VehicleType?.VehicleId ?? 0,
                CompanyId = store.Company.CompanyKey,
                RouteId = store.Route?.RouteId ?? 0,
                LandmarkId = store.ActiveRegion?.LandmarkId ?? 0,
                Polyline = null,
                Polyline2 = null,
                ChildPrices = store.ChildPrices,
                OrderTrip = store.OrderTrip,
                DoneInfo = store.DoneInfo,
                DriverInfo = store.DriverInfo,
                VehicleInfo = store.VehicleInfo,
                IsVehicleReturn = store.IsVehicleReturn,
                DstAddress2 = store.DstAddress2,
                Estimates = store.Estimates,
                State = store.State,
                CaughtTime = store.CaughtTime,
                Id = store.Id,
                CountCar = store.CountCar,
                CreateDate = store.CreateDate,
                TripStep = store.TripStep,
                UpdateDate = store.UpdateDate,
                UpdatedDate = store.UpdatedDate,
                IsCatcherCar = store.IsCatcherCar,
            };
        }

        /// <summary>
        /// Returns the balance captured by OnComplete once the awaited call finishes. Errors are
        /// ignored, so the result is null whenever OnComplete did not store a response.
        /// </summary>
        public static async Task<CustGetCardBalanceResponse> GetMemberCard(bool isWaiting = false)
        {
            CustGetCardBalanceResponse balanceResponse = null;
            var request = new CustGetCardBalanceRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
            };

            await new CustGetCardBalanceController()
                .IsWaiting(isWaiting)
                .OnSubscribe(request)
                .OnError((i, response) => { })
                .OnComplete(response => { balanceResponse = response; });

            return balanceResponse;
        }

        /// <summary>
        /// Fills the contact link template with the admin host, the current time in milliseconds,
        /// the booking id and the comment, in that order, then pushes a web view page.
        /// </summary>
        public static void ShowContactExecute(string bookId, string comment)
        {
            var page = new WebViewPageParams
            {
                Title = Strings.PassengerElectronicContact,
                Header = Strings.PassengerElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin, DateTime.Now.CurrentMillis(),
                    bookId, comment),
            };

            PageMap.Next(new WebViewPage(page));
        }

        public static async void ShowEmergencyShare(string linkViewCar)
        {
            // Links that are not HTTP are treated as relative and prefixed with AdminExternalLink
            // and a slash.
            if (!linkViewCar.IsHttp())
            {
                linkViewCar = PageMap.NavigationNextPage.AdminExternalLink + "/" + linkViewCar;
            }

            var message = new ShareTextRequest
            {
                Uri = linkViewCar,
                Subject = linkViewCar,
                Title = Strings.ShareDetailTheTrip,
                Text = Strings.ShareDetailTheTrip,
            };

            await Xamarin.Essentials.Share.RequestAsync(message);
        }

        /// <summary>
        /// Opens the share sheet with a text naming the user, the driver and the vehicle, followed
        /// by the link. model must not be null, since its fields are read directly.
        /// </summary>
        public static async void ShowLinkViewCar(string linkViewCar, LinkViewCarModel model)
        {
            if (!linkViewCar.IsHttp())
            {
                linkViewCar = PageMap.NavigationNextPage.AdminExternalLink + "/" + linkViewCar;
                var uri = new Uri(linkViewCar);
                // For a relative link carrying a BookId query value, the link is rebuilt as base,
                // absolute path, slash and the id, without the query. Example: "track?BookId=123"
                // becomes base + "/track/123" when base has no path of its own. With no BookId the
                // prefixed link is kept as it is.
                var nfl = System.Web.HttpUtility.ParseQueryString(uri.Query);
                var path = uri.AbsolutePath;
                var bookId = nfl.Get("BookId");
                if (!string.IsNullOrWhiteSpace(bookId))
                {
                    linkViewCar = PageMap.NavigationNextPage.AdminExternalLink + path + "/" + bookId;
                }
            }

            var message = new ShareTextRequest
            {
                Uri = linkViewCar,
                Subject = linkViewCar,
                Title = Strings.ShareDetailTheTrip,
                Text = Strings.FollowTheJourney + ": " + SessionStore.User.Name + " \n" +
                       Strings.Driver + ": " + model.DriverName + " \n" +
                       Strings.VehiclePlate + ": " + model.VehicleName + ", " + model.VehiclePlate + "\n" +
                       Strings.Here + ":",
            };

            await Xamarin.Essentials.Share.RequestAsync(message);
        }

        /// <summary>
        /// Returns the display name of the company in the session list whose CompanyKey matches.
        /// Returns null for a null id, a missing list or no match.
        /// </summary>
        public static string GetCompanyName(int? companyId)
        {
            if (companyId == null)
            {
                return null;
            }

            var findCompany = SessionStore.Current.Companies?.Find(company => company.CompanyKey == companyId);
            if (findCompany == null)
            {
                return null;
            }

            return findCompany.GetDisplayName();
        }

        /// <summary>
        /// Same lookup as GetCompanyName, but returns the Company itself.
        /// </summary>
        public static Company GetCompany(int? companyId)
        {
            if (companyId == null)
            {
                return null;
            }

            var findCompany = SessionStore.Current.Companies?.Find(company => company.CompanyKey == companyId);
            if (findCompany == null)
            {
                return null;
            }

            return findCompany;
        }

        public static void UpdateActiveBooked(HttpResponse<CheckPriceAndSaleOffCodeResponseV5> httpResponse)
        {
            // The request code is stored even when Data is null, so later steps can refer to the
            // latest price request.
            ActiveBooked.RqIdFromCalcPrice = httpResponse.RequestCode;

            if (httpResponse.Data == null)
            {
                return;
            }

            ActiveBooked.UpdateDistance(httpResponse.Data.Distance);
            // Missing price lists are replaced with empty lists, so readers such as
            // GetOriginalPrice never find null after a successful response.
            ActiveBooked.ChildPrices = httpResponse.Data.ChildPrices ?? new List<VehicleWithPriceV3>(1);
            ActiveBooked.CarTypeIncreasePrices = httpResponse.Data.CarTypeIncreasePrices ?? new List<PriceCarTypeItem>();
        }

        /// <summary>
        /// The search opens at the current pickup, with the device's current position as the
        /// fallback. A chosen address replaces the session pickup before the optional callback
        /// receives it.
        /// </summary>
        public static void SearchFromAddress(Action<BaAddress> action = null, FavoriteSearch favoriteSearch = FavoriteSearch.None)
        {
            PageMap.ShowSearchAddressPage(new Components.Search.SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.SrcAddress,
                DefaultAddress = new Address
                {
                    Lat = SessionStore.CurrentLat.Float(),
                    Lng = SessionStore.CurrentLng.Float(),
                },
                Source = Components.Search.SourceSearch.From,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.SrcAddress = address;
                    action?.Invoke(ActiveBooked.SrcAddress);
                },
            });
        }

        /// <summary>
        /// Opens search for the first destination, using the pickup as the default address. It
        /// passes the favorite-search mode through, and writes the chosen address to the session
        /// before calling back.
        /// </summary>
        public static void SearchToAddress(Action<BaAddress> action = null, FavoriteSearch favoriteSearch = FavoriteSearch.None)
        {
            PageMap.ShowSearchAddressPage(new Components.Search.SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.DstAddress,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = Components.Search.SourceSearch.To,
                FavoriteSearch = favoriteSearch,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.DstAddress = address;
                    action?.Invoke(ActiveBooked.DstAddress);
                },
            });
        }

        /// <summary>
        /// Like SearchToAddress, but writes the second destination. No favorite-search mode is
        /// passed.
        /// </summary>
        public static void SearchToAddress2(Action<BaAddress> action = null, FavoriteSearch favoriteSearch = FavoriteSearch.None)
        {
            PageMap.ShowSearchAddressPage(new Components.Search.SearchAddressPageParams
            {
                CurrentAddress = ActiveBooked.DstAddress2,
                DefaultAddress = ActiveBooked.SrcAddress,
                Source = Components.Search.SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    ActiveBooked.DstAddress2 = address;
                    action?.Invoke(ActiveBooked.DstAddress2);
                },
            });
        }

        /// <summary>
        /// Popups are dismissed first. Then the destinations, promotion and selected utilities are
        /// cleared before navigating back, while the pickup is kept.
        /// </summary>
        public static async void OnBackButtonPressedToDashboard(ActiveBookedStore activeBooked)
        {
            await LfPopupPage.DismissAll();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetPromotion();
            activeBooked.UtilitiesServices?.Clear();
            PageMap.Back();
        }

        /// <summary>
        /// Loads a past order's pickup, and its destination only when that is available, so an
        /// unavailable one leaves the current destination in place. It stores the booking fragment
        /// to open, plus the old order on delivery routes. It returns to the root page before
        /// pushing the booking page, so the page opens on a cleared stack.
        /// </summary>
        public static async void BookAgainFromHistoryOfDashboard(ScheduleOrder scheduleOrder)
        {
            SessionStore.ActiveBooked.SrcAddress = scheduleOrder.SrcAddress;

            if (scheduleOrder.DstAddress.IsAvailable())
            {
                SessionStore.ActiveBooked.DstAddress = scheduleOrder.DstAddress;
            }

            if (RouteUtils.IsDelivery)
            {
                ParameterStore.Set(ParameterStoreKey.OldOrder, scheduleOrder);
                ParameterStore.Set(ParameterStoreKey.FragmentBookingView, FragmentMap.ConfirmOrderHistory);
            }
            else
            {
                ParameterStore.Set(ParameterStoreKey.FragmentBookingView, FragmentMap.ConfirmHistory);
            }

            await PageMap.GoToRootAsync();
            PageMap.NextHomeBookingPage();
        }

        /// <summary>
        /// Copies the addresses the same way as the dashboard version, then returns to the root
        /// page and broadcasts "BookAgainByHistory" with the order as the sender. Subscribers must
        /// register with a ScheduleOrder sender to receive it.
        /// </summary>
        public static async void BookAgainFromHistoryOfNewTrip(ScheduleOrder scheduleOrder)
        {
            SessionStore.ActiveBooked.SrcAddress = scheduleOrder.SrcAddress;

            if (scheduleOrder.DstAddress.IsAvailable())
            {
                SessionStore.ActiveBooked.DstAddress = scheduleOrder.DstAddress;
            }

            await PageMap.GoToRootAsync();
            MessagingCenter.Send(scheduleOrder, "BookAgainByHistory");
        }

        public static async void ShowNoCarPopupCallPhone(this BookingPageViewModel pageViewModel)
        {
            // GetAndRemove makes the flag one-shot, so the call popup appears once per time the
            // flag is set.
            if (ParameterStore.GetAndRemove<bool>(ParameterStoreKey.NoCarPopupCallPhone))
            {
                await LfPopupPage.DismissAll();
                PageMap.ShowCallPopup(null);
            }
        }

        /// <summary>
        /// Prices are looked up in the session booking's ChildPrices, while the distance check uses
        /// the passed booking. Returns 0 when that distance is zero or less or no price matches.
        /// Otherwise DriverMaxPrice wins when it is positive, so max 0 with price 50000 gives
        /// 50000.
        /// </summary>
        public static int GetOriginalPrice(ActiveBookedStore activeBooked, int activeVehicleId)
        {
            var activeVehiclePricing = ActiveBooked.ChildPrices.FirstOrDefault(vehicle => vehicle.CarType == activeVehicleId);
            return (activeBooked.DistanceAb <= 0 || activeVehiclePricing == null)
                ? 0
                : activeVehiclePricing.DriverMaxPrice <= 0
                    ? activeVehiclePricing.DriverPrice
                    : activeVehiclePricing.DriverMaxPrice;
        }

        /// <summary>
        /// Shows one of two cancel confirmations depending on Constants.IsUseNewPopup. The given
        /// action runs only when the user accepts.
        /// </summary>
        public static async void ShowTripCancelPopup(Action action)
        {
            if (Constants.IsUseNewPopup)
            {
                // The new layout marks the cancel word in red capitals between two plain spans,
                // inside a padded label.
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Padding = new Thickness(20),
                    FontSize = FontDimen.MediumPlus,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span {Text = Strings.DoYouWant},
                            new Span {Text = Strings.CancelStatus.ToUpper(), TextColor = Colors.RedMain},
                            new Span {Text = Strings.ThisBooking},
                        },
                    },
                };

                await PairDialog.Get()
                    .SetTitle(string.Empty)
                    .SetAcceptLabel(Strings.BtnCancel2)
                    .SetButtonColor(Colors.RedMain)
                    .SetAcceptAction(p => action?.Invoke())
                    .SetCancelLabel(Strings.NotCancel)
                    .ShowView(label);
            }
            else
            {
                await PairDialog.Get()
                    .SetMessage(Strings.BookCancelDes)
                    .SetCancelLabel(Strings.BtnDismiss)
                    .SetAcceptLabel(Strings.BtnOk)
                    .SetAcceptAction(p => action?.Invoke())
                    .Show();
            }
        }

        /// <summary>
        /// Returns the request task without awaiting it, so the caller awaits the response. A
        /// waiting dialog is shown.
        /// </summary>
        public static Task<HttpResponse<GetPaymentMethodResponse>> GetPaymentMethod()
        {
            return
                new GetPaymentMethodV3Controller().IsWaiting(true)
                    .Post(new GetPaymentMethodV3Request
                    {
                        PhoneNumber = SessionStore.User.Phone,
                    });
        }

        /// <summary>
        /// Checks pickup against the first destination, then the first destination against the
        /// second. It stops at the first failure, so at most one toast appears.
        /// </summary>
        public static bool IsValidateNearDistance(ActiveBookedStore activeBooked)
        {
            if (!IsValidateNearDistanceSrcToDst(activeBooked))
            {
                return false;
            }

            return IsValidateNearDistanceDstToDst2(activeBooked);
        }

        /// <summary>
        /// Passes when there is no valid destination. When MapUtils.IsBetweenLatLng reports the
        /// pickup and destination within 0.0002 of each other, it fails with one of two toasts.
        /// </summary>
        public static bool IsValidateNearDistanceSrcToDst(ActiveBookedStore activeBooked)
        {
            if (!activeBooked.IsValidDstAddress())
            {
                return true;
            }

            if (MapUtils.IsBetweenLatLng(activeBooked.SrcAddress.Lat, activeBooked.SrcAddress.Lng,
                activeBooked.DstAddress.Lat, activeBooked.DstAddress.Lng,
                0.0002f))
            {
                // A null second destination falls through to the general same-route message. Only
                // an existing but empty one chooses the message about the first destination.
                if (activeBooked.DstAddress2?.IsEmpty() ?? false)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint); // giống 1 điểm đến thì nghĩ thế là cho về luôn điểm xuất phát
                    return false;
                }

                Toast.Show(Strings.ErrorSameRoute);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes unless both destinations are valid and IsBetweenLatLng places them within the
        /// same 0.0002 margin.
        /// </summary>
        public static bool IsValidateNearDistanceDstToDst2(ActiveBookedStore activeBooked)
        {
            if (!activeBooked.IsValidDstAddress())
            {
                return true;
            }

            if (!activeBooked.IsValidDstAddress2())
            {
                return true;
            }

            if (MapUtils.IsBetweenLatLng(activeBooked.DstAddress.Lat, activeBooked.DstAddress.Lng,
                activeBooked.DstAddress2.Lat, activeBooked.DstAddress2.Lng,
                0.0002f))
            {
                Toast.Show(Strings.ErrorSameRoute2);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check order: account, network, a pickup that is not the no-address placeholder,
        /// supported area, then the near-distance checks. Each failure shows its own message and
        /// stops, so later checks never run.
        /// </summary>
        public static bool IsValidateBookCar(ActiveBookedStore activeBooked)
        {
            if (!IsValidAccount())
            {
                return false;
            }

            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.BookConfirmNetworkError);
                return false;
            }

            if (ActiveBooked.SrcAddress.FormattedAddress.Equals(Strings.NoAddress, StringComparison.CurrentCultureIgnoreCase))
            {
                Toast.Show(Strings.BookAddressFromEmpty);
                return false;
            }

            if (!IsSupportArea())
            {
                return false;
            }

            return IsValidateNearDistance(activeBooked);
        }

        /// <summary>
        /// Unlike the other validators, true means the booking is blocked. It returns false at once
        /// for vehicles that do not require a destination. A missing destination shows a toast. A
        /// zero price opens a dialog whose accept action runs requirePrice.
        /// </summary>
        public static bool IsValidateVehicleRequireDestAddress(ActiveBookedStore activeBooked, Action requirePrice)
        {
            if (!activeBooked.VehicleType.IsRequireDestAddress())
            {
                return false;
            }

            if (!activeBooked.IsValidDstAddress())
            {
                Toast.Show(Strings.BookAddressToEmpty);
                return true;
            }

            if (BookingUtils.GetOriginalPrice(activeBooked, activeBooked.VehicleType.VehicleId) <= 0)
            {
                UnitDialog.Get()
                    .SetMessage(Strings.BookCarNotFare)
                    .SetAcceptAction(p => requirePrice?.Invoke())
                    .ShowAsync();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Here true means the booking may continue. A missing destination, an invalid distance or
        /// a zero price each return false, and the last two offer a retry that runs requirePrice.
        /// </summary>
        public static bool IsValidateVehicleRequirePrice(ActiveBookedStore activeBooked, Action requirePrice)
        {
            if (!activeBooked.IsValidDstAddress())
            {
                Toast.Show(Strings.BookAddressToEmpty);
                return false;
            }

            if (!activeBooked.IsValidDistance())
            {
                UnitDialog.Get()
                    .SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(Strings.BookCarNotDistance)
                    .SetAcceptLabel(Strings.BtnRetry)
                    .SetAcceptAction(p => requirePrice?.Invoke()).ShowAsync();

                return false;
            }

            if (BookingUtils.GetOriginalPrice(activeBooked, activeBooked.VehicleType.VehicleId) <= 0)
            {
                UnitDialog.Get()
                    .SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(Strings.BookCarNotFare)
                    .SetAcceptLabel(Strings.BtnRetry)
                    .SetAcceptAction(p => requirePrice?.Invoke())
                    .ShowAsync();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the first three checks of IsValidateBookCar, but not the area or distance checks.
        /// It then prepares a fresh immediate booking from the current pickup and calls callback,
        /// which must not be null.
        /// </summary>
        public static void ActionBookNow(Action callback)
        {
            if (!IsValidAccount())
            {
                return;
            }

            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.BookConfirmNetworkError);
                return;
            }

            if (ActiveBooked.SrcAddress.FormattedAddress.Equals(Strings.NoAddress, StringComparison.CurrentCultureIgnoreCase))
            {
                Toast.Show(Strings.BookAddressFromEmpty);
                return;
            }

            // Keeps the current vehicle type only when it is marked DefaultActive. Otherwise the
            // route's active vehicle replaces it.
            if (ActiveBooked.VehicleType is not {DefaultActive: true})
            {
                ActiveBooked.VehicleType = ActiveBooked.GetActiveVehicleInRoute();
            }

            // Clears the vehicle, destinations, promotion and order trip, and sets a public,
            // default-priority passenger trip at the Start step, so nothing from an earlier trip
            // carries over.
            ActiveBooked.VehicleInfo = null;
            ActiveBooked.ResetDstAddress();
            ActiveBooked.ResetDstAddress2();
            ActiveBooked.ResetPromotion();
            ActiveBooked.ResetOrderTrip();
            ActiveBooked.State = BookedStep.Start;
            ActiveBooked.TransportTripType = TransportTripType.Person;
            ActiveBooked.Priority = Priority.Default;
            ActiveBooked.BookTripType = BookTripType.Public;

            // The pickup is cached and history written only after the reset, so only the pickup
            // remains to be recorded. The callback runs last.
            SharedCache.LastLocation = ActiveBooked.SrcAddress;
            AddAddressToHistory();
            callback();
        }
    }
}
