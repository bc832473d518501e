/*
 * Builds a developer test page around a Syncfusion list whose items pair a label with an action.
 * The constructor fills ItemsSource with Tuple<string, Action> entries, then wires ItemTapped to
 * cast the tapped item back to that tuple and run its Item2. The actions clear stored state and
 * restart, open test pages, call server controllers and show notifications, and one throws on
 * purpose for crash reporting. CreateErrorCode is the only helper; it builds the list page that
 * shows every ErrorCode value with its localized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Constant;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FirebaseService;
using Shared.Core.Language;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Base;
using Shared.Business.Components;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Search;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Business.ZDeveloper.Http;
using Shared.Business.ZDeveloper.Tcp;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Card;
using Shared.Core.ZDeveloper.FontAwasome;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Plugin.StoreReview;
using Shared.Business.Models;
using Shared.Core.FcmApns;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using ZXing;

namespace Shared.Business.ZDeveloper.ZUtils
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestUtils : ContentPage
    {
        /// <summary>
        /// ItemsSource must be assigned after InitializeComponent, because SfListViewName is only
        /// set once the XAML has loaded.
        /// </summary>
        public TestUtils()
        {
            InitializeComponent();
            // Item1 holds the label text and Item2 the action run on tap, in list order. Lambdas
            // marked async become async void delegates, so Invoke returns at their first await and
            // the tap handler never observes their completion or their exceptions.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>("Đồng bộ lại dữ liệu",
                    () =>
                    {
                        // Stored version records are deleted before the restart, so the restarted
                        // app starts without them.
                        VersionDataDao.DeleteAll();
                        PageMap.RestartApp();
                    }
                ),
                new Tuple<string, Action>("Giao diện xác nhận thanh toán",
                    () =>
                    {
                        // The member card is fetched first because the payment model below is
                        // built from its fields; failures only raise a debug toast, and no page
                        // opens.
                        MemberCardUtils.GetMemberCard(response =>
                        {
                            var card = response.AssociateCard;
                            // Real card fields are combined with a fixed total of 10_000, the
                            // current time in seconds and a placeholder book id, so the tip
                            // payment page can be opened without a real booking.
                            PageMap.Next(new TipPaymentPage(new TipPaymentPageParam
                            {
                                CardPaymentModel = new CardPaymentModelV2
                                {
                                    Mobile = card.Mobile,
                                    Serial = card.Serial,
                                    ExpireDate = card.ExpireDate,
                                    IsCardTypeShow = card.IsCardTypeShow,
                                    LimitMoney = card.LimitMoney,
                                    PartnerName = card.PartnerName,
                                    PaidMethod = card.PaidMethod
                                },
                                TotalMoney = 10_000,
                                CaughtTime = DateTime.Now.CurrentSeconds(),
                                BookId = "fake bookId"
                            }));
                        }, false, (code, response) => Toast.Debug(response.Message));
                    }
                ),
                new Tuple<string, Action>("Giao diện xác nhận mã giới thiệu",
                    () => { PageMap.ShowConfirmRefPage(); }
                ),
                new Tuple<string, Action>("Giao diện GalteTix",
                    () => { Navigation.PushAsync(new UI.GalteTixTheme()); }
                ),
                new Tuple<string, Action>("Một số link web",
                    () => { Navigation.PushAsync(new UI.ZWebLink()); }
                ),
                new Tuple<string, Action>("Bản tin Tcp",
                    () => { Navigation.PushAsync(new TcpMessagePage()); }
                ),
                new Tuple<string, Action>("Khởi động lại ứng dụng",
                    () => { NativeHelperService.Current.RestartActivity(); }
                ),
                new Tuple<string, Action>("Tắt ứng dụng",
                    () => { NativeHelperService.Current.FinishActivity(); }
                ),
                new Tuple<string, Action>("Mở ứng dụng trên store",
                    () => { NativeHelperService.Current.OpenAppStore(AppInfo.PackageName); }
                ),
                new Tuple<string, Action>("Thiết lập vị trí ảo (Fake Location)",
                    () => { Navigation.PushAsync(new ZMapPage()); }
                ),
                new Tuple<string, Action>("Kiểm tra phát âm thanh",
                    () => { Navigation.PushAsync(new ZPlayMedia()); }
                ),
                new Tuple<string, Action>("Hiện thị thông báo qua notification từ server",
                    async () =>
                    {
                        // A null, empty or whitespace token stops here with a toast, so no request
                        // is sent without a device token.
                        if (string.IsNullOrWhiteSpace(CoreStore.Current.TokenFirebase))
                        {
                            Toast.Show("Bạn chưa có token key để nhận thông báo");
                            return;
                        }

                        // The push only happens if the user accepts the dialog; cancelling just
                        // closes it.
                        await PairDialog.Get()
                            .SetTitle("Thông báo")
                            .SetMessage(
                                $"Hiện thị thông báo lên thanh Notification với TokenKey:{CoreStore.Current.TokenFirebase}")
                            .SetCancelLabel("Tắt thông báo")
                            .SetAcceptLabel("Hiện thông báo")
                            .SetAcceptAction(async popup =>
                            {
                                // The OS type enum is cast to int for the request, alongside the
                                // stored device token.
                                var request = new TestPushNotificationRequest
                                {
                                    OSType = (int) OsTypeUtils.DeviceOsType,
                                    DeviceToken = CoreStore.Current.TokenFirebase
                                };
                                // The controller sends this device's token to the server, which is
                                // asked to push a test notification back to it.
                                await new TestPushNotificationController().OnSubscribe(request)
                                    .OnError((i, response) =>
                                    {
                                        Toast.Show("Gửi thông báo không thành công");
                                    })
                                    .OnComplete((response) => { Toast.Show("Gửi thông báo không thành công"); });
                            })
                            .Show();
                    }
                ),
                new Tuple<string, Action>("Kiểm tra font awasome",
                    async () => await Navigation.PushAsync(new FontAwasomePage())
                ),
                new Tuple<string, Action>("Firebase Kiểm tra báo cáo lỗi",
                    async () =>
                    {
                        // A custom key, log line and user id are set first so they accompany the
                        // crash that the throw below produces.
                        CrossFirebaseCrashlytics.Current.SetCustomKey("value", 100);
                        CrossFirebaseCrashlytics.Current.Log("test");
                        CrossFirebaseCrashlytics.Current.SetUserId("12345");
                        // This throw sits inside an async void lambda, so the tap handler cannot
                        // catch it and it reaches the app's unhandled exception path.
                        throw new Exception("Kiểm tra báo cáo lỗi");
                    }
                ),
                new Tuple<string, Action>("Test PopupNewsV3",
                    async () =>
                    {
                        // Sends the cached LastSyncTime, so the result depends on the last sync;
                        // the next item sends 0 instead.
                        await new PopupNewsV3Controller()
                            .IsWaiting()
                            .OnSubscribe(new PopupNewsV3Request
                            {
                                Phone = SessionStore.User.Phone,
                                Password = SessionStore.User.Password,
                                LastSyncTime = SharedCache.LastSyncTime
                            })
                            .OnError((ErrorCode i, HttpResponse<PopupNewsV3Response> response) =>
                            {
                                // Any error is reduced to a generic toast; the code and response
                                // are not shown.
                                Toast.Show("Error");
                            })
                            .OnNoResult(response => { Toast.Show(response.Data.NewsV3s?.Count.ToString() ?? ""); })
                            .OnComplete(async response =>
                            {
                                // The count is toasted; a null NewsV3s list makes the toast text
                                // empty because of ?. and ?? "".
                                Toast.Show(response.NewsV3s?.Count.ToString() ?? "");
                            });
                    }
                ),
                new Tuple<string, Action>("Test PopupNewsV3 last synctime=0",
                    async () =>
                    {
                        // Same request as the item above but with LastSyncTime 0, independent of
                        // whatever time is cached.
                        await new PopupNewsV3Controller()
                            .IsWaiting()
                            .OnSubscribe(new PopupNewsV3Request
                            {
                                Phone = SessionStore.User.Phone,
                                Password = SessionStore.User.Password,
                                LastSyncTime = 0
                            })
                            .OnError((ErrorCode i, HttpResponse<PopupNewsV3Response> response) =>
                            {
                                // Errors show the same generic toast as the cached-time variant.
                                Toast.Show("Error");
                            })
                            .OnNoResult(response => { Toast.Show(response.Data.NewsV3s?.Count.ToString() ?? ""); })
                            .OnComplete(async response =>
                            {
                                // On the no-result path the count is read from response.Data,
                                // while here it is read from the response object directly.
                                Toast.Show(response.NewsV3s?.Count.ToString() ?? "");
                            });
                    }
                ),
                new Tuple<string, Action>("Xóa Cache", async () =>
                    {
                        // Removes the device key held by the native helper.
                        NativeHelperService.Current.RemoveDeviceKey();
                        // Resetting LastSyncTime to 0 makes the cached-time PopupNewsV3 item send
                        // the same request as its 0 variant.
                        SharedCache.LastSyncTime = 0;
                        Toast.Show("Xóa thành công");
                    }
                ),
                new Tuple<string, Action>("Download File",
                    async () =>
                    {
                        // The download runs with the waiting indicator, and only the completion
                        // callback is handled.
                        await new HttpDownloadAction(null).IsWaiting()
                            .SetUrl("https://media.example/Media/Uploads/icon_chon_xe/icon_xe-03.png")
                            .OnComplete((response) =>
                            {
                                // The downloaded stream is handed straight to the image viewer
                                // page.
                                PageMap.Next(new ImageViewerPage(response.Stream));
                            });
                    }),
                new Tuple<string, Action>("Hiện thị thông báo không dùng Firbase",
                    () =>
                    {
                        // Posts a local notification through NotificationManager, without any
                        // server or push service.
                        NotificationManager.AddNotification("Hiện thị thông báo không dùng Firbase",
                            "Test thông báo qua notification");
                    }
                ),
                new Tuple<string, Action>("Hiện thị thông báo khi mở ứng dụng",
                    async () => { await UiUtils.CheckPopupNews(true); }
                ),
                new Tuple<string, Action>("appstore rating",
                    async () => { await CrossStoreReview.Current.RequestReview(false); }
                ),
                new Tuple<string, Action>("mở trang chọn danh bạ",
                    async () =>
                    {
                        // The try block wraps both the picker call and the reading of the chosen
                        // contact.
                        try
                        {
                            // The picker returns null when no contact is chosen, and that case
                            // returns before any toast.
                            var contact = await Contacts.PickContactAsync();
                            if (contact == null)
                                return;

                            // The display name is read into name but not used further.
                            var name = contact.DisplayName;
                            // The predicate always returns true, so this takes the first phone
                            // entry; a contact without phones gives null.
                            var phoneNumber = contact.Phones?.FirstOrDefault(data => true)?.PhoneNumber;
                            // A null phone number still reaches Toast.Show.
                            Toast.Show(phoneNumber);
                        }
                        catch (Exception)
                        {
                        }
                    }),
                new Tuple<string, Action>("mở trang thêm điểm yêu thích",
                    () =>
                    {
                        // The page opens modally as a search for the destination (SourceSearch.To)
                        // with no favourite type preset.
                        PageMap.Navigation.PushModalAsync(new AddFavouriteLocationModal(
                            new AddFavouriteLocationParams
                            {
                                Source = SourceSearch.To,
                                FavoriteSearch = FavoriteSearch.None,
                                Back = () =>
                                {
                                    // Back must pop the modal, because the page is closed through
                                    // this callback.
                                    PageMap.Navigation.PopModalAsync();
                                },
                                HandleAddress = (address, s) =>
                                {
                                    // Only the chosen address's Name and FormattedAddress are
                                    // shown; the second callback argument is ignored.
                                    Toast.Show($"Name:{address.Name},Formated:{address.FormattedAddress}");
                                }
                            }
                        ));
                    }),
                new Tuple<string, Action>("Kiểm tra ngôn ngữ theo mã lỗi",
                    () => { Navigation.PushAsync(CreateErrorCode()); }
                ),
                new Tuple<string, Action>("Xóa thời gian kích hoạt sms",
                    () =>
                    {
                        // Clearing the stored SMS wait time, then returning to root, lets the SMS
                        // activation flow start again without the cached wait time.
                        SharedCache.TimeWaitSmsV2 = null;
                        PageMap.GoToRoot();
                    }
                )
            };

            // One handler serves every row: each entry carries its own behaviour in Item2, so
            // adding a tuple above is enough to add a test.
            SfListViewName.ItemTapped += ((object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs args) =>
            {
                // Only Record rows carry a tuple. Null data and other ItemType values, such as
                // header or group rows, are ignored, so the cast below only sees list items.
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                    return;
                ((Tuple<string, Action>) args.ItemData).Item2?.Invoke();
            });
        }

        /// <summary>
        /// Builds, but does not push, a list page with one row per ErrorCode value; the tap action
        /// above pushes it.
        /// </summary>
        private ZListPage CreateErrorCode()
        {
            // Wrapping the enum values in a one-element array and flattening it with SelectMany
            // gives the same sequence back, one row per value.
            List<ZListModel<Object>> dataSource = new[] {Enum.GetValues(typeof(ErrorCode)).Cast<ErrorCode>()}
                .SelectMany(enumerable => enumerable)
                .Select(v =>
                {
                    // Reads the language key declared on the enum value, or null when it has none.
                    string key = LanguageCultureUtils.GetLanguageKeyAttribute(v);
                    // Values with a key get text looked up by that key, and the rest fall back to
                    // GetDescription.
                    string description = key == null ? v.GetDescription() : LanguageCultureUtils.GetStringByKey(key);
                    // A member Foo with value 3 gets the title "Foo (3)", so both name and number
                    // stay visible.
                    return new ZListModel<Object>
                    {
                        Title = $"{v.ToString()} ({((int) v)})",
                        Description = description,
                    };
                })
                .ToList();

            // LoadHasSearch loads the rows into the page under this title and returns the page for
            // the caller to push.
            return new ZListPage().LoadHasSearch(new ZListPageParam
            {
                Title = "Kiểm tra ngôn ngữ theo mã lỗi",
                DataSource = dataSource
            });
        }
    }
}
