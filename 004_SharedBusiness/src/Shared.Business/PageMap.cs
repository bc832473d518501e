/*
 * Builds pages and either pushes them onto the current main page's navigation stack (Next) or
 * swaps the application's main page outright (Replace), which first calls OnDestroy on the top
 * LfContentPage. Booking, member card and call screens are handed to a session-held
 * NavigationNextPage object; several of those helpers do nothing while it is null, and
 * ShowCallPopup falls back to a company call popup. Links are checked, then opened in an in-app
 * WebViewPage or a browser, falling back from the system-preferred launch to an external one and
 * finally to a dialog. The payment price modal expands a vehicle into its sub car types when it
 * has at least two.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Shared.Business.Form;
using Shared.Business.Popups;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Core.Extender;
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.Common;
using Shared.Business.Components.FixedContract;
using Shared.Business.Components.FixedRoute;
using Shared.Business.Components.FixedTruck;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.History;
using Shared.Business.Components.LoadApp;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Notify;
using Shared.Business.Components.Permissions;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Search;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Business.ZDeveloper;
using Shared.Connect.Controller.Card;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business
{
    public class PageMap
    {
        /// <summary>
        /// Every helper reads this at call time, so after Replace swaps the main page, Next and the
        /// pop helpers act on the new page's stack.
        /// </summary>
        private static Page MainPage => Application.Current.MainPage;

        public static INavigation Navigation => MainPage.Navigation;

        #region AppPage - NavigationNextPage

        /// <summary>
        /// Kept on SessionStore.Current rather than here, so whatever object was stored there
        /// decides the booking, member card and call screens shown below.
        /// </summary>
        public static NavigationNextPage NavigationNextPage
        {
            get => SessionStore.Current.NavigationNextPage;
            set => SessionStore.Current.NavigationNextPage = value;
        }

        public static void ToLoadScreen()
        {
            // Wrapping the load screen in a NavigationPage gives it its own stack, so later Next
            // calls push onto it.
            var navigationPage = new NavigationPage(new LoadScreenPage())
            {
                BarTextColor = Color.White,
                BarBackgroundColor = Core.Resources.Colors.Primary
            };
            Replace(navigationPage);
        }

        public static void ToMainBooking()
        {
            // Notification receiving starts even when NavigationNextPage is null and no booking
            // screen is shown.
            Business.Components.Home.Main.Fcm.NotificationRecvUtils.Start();

            NavigationNextPage?.ShowMainBooking();
        }

        /// <summary>
        /// Callers cannot await this; the permission check finishes before either branch replaces
        /// or pushes a page.
        /// </summary>
        public static async void ShowPermissionPage()
        {
            var grant = await PermissionUtils.IsLocationPermission();
            if (!grant)
            {
                // Without location permission, the whole main page is replaced by the alert page
                // instead of going to booking.
                ShowAlertLocationPermissionPage();
            }
            else
            {
                ToMainBooking();
            }
        }

        public static void ShowAlertLocationPermissionPage()
        {
            var navigationPage = new NavigationPage(new AlertLocationPermissionPage())
            {
                BarTextColor = Color.White,
                BarBackgroundColor = Core.Resources.Colors.Primary
            };
            Replace(navigationPage);
        }

        public static void NextHomeBookingPage()
        {
            NavigationNextPage?.ShowHomeBookingPage();
        }

        public static void ShowNotifyPage()
        {
            Next(new NotifyPage());
        }

        public static void ShowPromotionPage()
        {
            Next(new PromotionInfoPage());
        }

        public static void ShowMemberCardPage(CustGetCardDetailV7Response response)
        {
            ShowMemberCardPage(new MemberCardParam
            {
                AssociateCard = response.AssociateCard,
                Status = response.Status,
                Message = response.Message
            });
        }

        public static void ShowMemberCardPage(MemberCardParam param)
        {
            Next(NavigationNextPage.GetMemberCardPage(param));
        }

        public static void ShowHistoryPage(string title = null, HistoryPageParam param = null)
        {
            Next(new HistoryPage(title, param));
        }

        public static void ShowConfirmRefPage()
        {
            // Prevents stacking a second ConfirmRefPage when one is already on top, for example
            // when the trigger fires twice.
            var isTop = NavigationUtils.IsTop(typeof(ConfirmRefPage));
            if (!isTop)
            {
                Next(new ConfirmRefPage());
            }
        }

        #endregion

        public static async void ToDeveloper()
        {
            // The developer page opens directly in debug builds, for a phone on the configured
            // developer list, in the driver system type, or for a tester; otherwise a password
            // popup guards it.
            var developerConfig = Business.Config.ConfigParam.GetDeveloperConfig();

            var condition1 = developerConfig.ContainPhone(SessionStore.User?.Phone);
            var condition2 = SessionStore.Option.SystemType == SystemType.Driver;
            var allowShow = Utils.IsDebug() || condition1 || condition2 || new DevStatusShared().IsTester;
            if (allowShow)
            {
                ShowDeveloper();
            }
            else
            {
                await LfPopupPage.Show(new EntryPopupPage("Nhập mật khẩu", (str) =>
                {
                    // The password is read again when the popup is confirmed, and the comparison
                    // ignores case under the current culture.
                    var pass = Business.Config.ConfigParam.GetDeveloperConfig().Password;
                    // When no password is configured, any input, including an empty one, opens the
                    // developer page.
                    if (!string.IsNullOrWhiteSpace(pass))
                    {
                        if (!pass.Equals(str, StringComparison.CurrentCultureIgnoreCase))
                        {
                            Toast.Show("Bạn nhập sai mật khẩu");
                            return;
                        }
                    }

                    ShowDeveloper();
                }));
            }
        }

        private static void ShowDeveloper(BookingPageViewModel mainProcess = null)
        {
            var developerPage = new DeveloperPage(mainProcess);
            // With no main page there is no stack to push onto, so the developer page becomes the
            // new root inside its own NavigationPage.
            if (MainPage == null)
            {
                Replace(new NavigationPage(developerPage));
            }
            else
            {
                // If pushing throws, the developer page replaces the main page instead of the
                // error propagating.
                try
                {
                    Next(developerPage);
                }
                catch (Exception e)
                {
                    Replace(new NavigationPage(developerPage));
                }
            }
        }

        public static void Replace(Page page)
        {
            // Only the top page gets OnDestroy, and only when it is an LfContentPage; pages
            // beneath it in the stack get no such call here.
            if (PageUtils.GetTopPage() is LfContentPage contentPage)
            {
                contentPage.OnDestroy();
            }

            // Setting MainPage replaces the old root along with its navigation stack.
            Application.Current.MainPage = page;
        }

        public static void Next(Page page)
        {
            // The push is not awaited, so Next returns before the transition completes.
            Navigation.PushAsync(page);
        }

        public static void ShowWebView(WebViewPageParams pageParams)
        {
            // Invalid links are dropped without any message to the user.
            if (!Utils.IsValidWebLink(pageParams.WebUrl))
            {
                return;
            }

            // Links that WebViewProcess classifies as external leave the app through the browser;
            // all others open in WebViewPage.
            if (WebViewProcess.IsExternalLink(pageParams.WebUrl))
            {
                ShowSystemPreferredWeb(pageParams.WebUrl);
            }
            else
            {
                Next(new WebViewPage(pageParams));
            }
        }

        //Chrome custom tab web view
        public static async void ShowSystemPreferredWeb(string link)
        {
            // Validation is repeated here because this method is public and may be called without
            // going through ShowWebView.
            if (string.IsNullOrWhiteSpace(link) || !Utils.IsValidWebLink(link))
            {
                return;
            }

            try
            {
                await Browser.OpenAsync(link, new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show
                });
            }
            catch (Exception e)
            {
                // A failed system-preferred launch falls back to the external launch mode, which
                // has its own last-resort handling.
                ShowExternalWeb(link);
            }
        }

        async private static void ShowExternalWeb(string link)
        {
            if (string.IsNullOrWhiteSpace(link) || !Utils.IsValidWebLink(link))
            {
                return;
            }

            try
            {
                await Browser.OpenAsync(link, new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.External,
                    TitleMode = BrowserTitleMode.Show
                });
            }
            catch (Exception e)
            {
                // On Android the dialog offers a settings button that calls the native helper;
                // other platforms just get a message that includes the link.
                if (Utils.Android)
                {
                    await PairDialog.Get().SetMessage(Strings.RequireChrome)
                        .SetAcceptLabel(Strings.BtnSetting)
                        .SetAcceptAction(popup =>
                        {
                            NativeHelperService.OpenAppChrome();
                        }).Show();
                    return;
                }

                await UnitDialog.Get().SetMessage(Strings.LinkNotSupport + ": " + link).Show();
            }
        }

        /// <summary>
        /// GoBack and GoToRootAsync let callers wait for the pop to finish; GoToRoot and Back below
        /// start the same pops without being awaitable.
        /// </summary>
        public static async Task GoBack()
        {
            await Navigation.PopAsync();
        }

        public static async Task GoToRootAsync()
        {
            await Navigation.PopToRootAsync();
        }

        public static async void GoToRoot()
        {
            await Navigation.PopToRootAsync();
        }

        public static void Back()
        {
            Navigation.PopAsync();
        }

        public static void ShowSearchAddressPage(SearchAddressPageParams param)
        {
            Next(new SearchAddressPage(param));
        }

        public static void ShowEditNotePage(EditNotePageParams notePageParams)
        {
            Next(new EditNotePage(notePageParams));
        }

        public static void ShowFixedRoutePage()
        {
            Next(new FixedRoutePage());
        }

        public static void ShowFixedContractPage()
        {
            Next(new FixedContractPage());
        }

        public static void ShowFixedTruckPage()
        {
            Next(new FixedTruckPage());
        }

        public static void RestartApp()
        {
            // The pop is not awaited, so the load screen replaces the main page right away.
            Navigation?.PopToRootAsync();
            ToLoadScreen();
        }

        public static async void ShowEditImagePage(EditImageParam param)
        {
            // The wait indicator is shown before the write-photos permission request; if
            // permission is denied, the method returns without pushing the editor.
            await WaitCircle.Show();
            var isGrant = await PermissionUtils.RequestWritePhotos();
            if(!isGrant){
                return;
            }

            Next(new EditImagePage(param));
        }

        public static void ShowCallPopup(Action showPopup = null)
        {
            // Without a NavigationNextPage, the call popup lists the session's companies directly;
            // otherwise that object decides which popup to show.
            if (NavigationNextPage == null)
            {
                CallCompanyPopupViewModel.Show(SessionStore.Current.Companies, showPopup);
            }
            else
            {
                NavigationNextPage.ShowCallPopup(showPopup);
            }
        }

        public static void ShowPaymentPriceModal(VehicleTypeModel model, ActiveBookedStore activeBooked,
            bool isFixedByApp = false)
        {
            // Finds the price entry whose CarType equals the chosen vehicle's id; the route's
            // service note is kept only when the price is not fixed by the app.
            var childPrice = activeBooked?.ChildPrices?.Find(item => item.CarType == model.Model.VehicleId);
            var serviceNote = string.Empty;
            if (!isFixedByApp)
            {
                serviceNote = activeBooked?.Route?.RouteOption?.NotifyContent ?? string.Empty;
            }

            // No matching price, or fewer than two sub car types, gives a modal with only the
            // given model. E.g. SubCarTypeIds [5] shows one row for model, while [5, 7] builds a
            // row for each of 5 and 7.
            if (childPrice?.SubCarTypeIds == null || childPrice.SubCarTypeIds.Count < 2)
            {
                var models = new List<VehicleTypeModel> {model};
                Navigation.PushModalAsync(new PaymentPriceModal(models, serviceNote));
                return;
            }

            var list = new List<VehicleTypeModel>();
            foreach (var id in childPrice.SubCarTypeIds)
            {
                // Each sub id is looked up again in ChildPrices and among the route's vehicles;
                // both prices and the distance text come from the same DistanceAb.
                var childChildPrice = activeBooked.ChildPrices.Find(item => item.CarType == id);
                var vehicle = activeBooked.GetVehiclesInRoute().Find(item => item.VehicleId == id);
                var priceEstimate = ConfirmProcess.FormatPriceByPromotionOfAllVehicle(activeBooked.DistanceAb,
                    childChildPrice, true);
                var originPrice = ConfirmProcess.FormatPriceOfAllVehicle(activeBooked.DistanceAb,
                    childChildPrice, true);
                var distance = Utils.ConvertDistanceToString(activeBooked.DistanceAb);
                var vehicleName = vehicle.GetLangName();

                // Sub types with no language name are skipped, so the modal can list fewer rows
                // than SubCarTypeIds has entries.
                if (!string.IsNullOrWhiteSpace(vehicleName))
                {
                    // The estimate label is hidden when its text is blank, and the original price
                    // is shown beside it only when a valid promotion applies and DistanceAb is
                    // above zero.
                    var priceModel = new VehicleTypeModel(new VehicleType
                        {VehicleId = id})
                    {
                        VehicleName = vehicleName,
                        PriceEstimate = new LabelLabelViewModel<string, string, double>(null)
                        {
                            Text = priceEstimate,
                            IsVisible = !string.IsNullOrWhiteSpace(priceEstimate)
                        },
                        OriginPrice = originPrice,
                        Distance = distance,
                        ShowOriginPrice = activeBooked.IsValidPromotion() && activeBooked.DistanceAb > 0,
                        PromotionCode = childChildPrice?.SuggestSaleCode,
                        Description = childChildPrice?.Description,
                    };

                    list.Add(priceModel);
                }
            }

            Navigation.PushModalAsync(new PaymentPriceModal(list, serviceNote));
        }

        /// <summary>
        /// The history and current-trip variants hand the lookup to their modal, passing only the
        /// history entry or the booking id.
        /// </summary>
        public static async void ShowPaymentPriceModalByHistory(HistoryModel history)
        {
            await Navigation.PushModalAsync(new PaymentPriceModalFromHistory(history));
        }

        public static async void ShowPaymentPriceModalForCurrentTrip(string bookId)
        {
            await Navigation.PushModalAsync(new PaymentPriceModal(bookId));
        }

        public static void ShowWalletRechargeLink(Business.WebViewConfig.WalletRechargeLinkParams queryParam = null)
        {
            // With no parameters, a wallet recharge query is built from the signed-in user's
            // phone, which may be null.
            if (queryParam == null)
            {
                queryParam = new Business.WebViewConfig.WalletRechargeLinkParams
                {
                    Type = Business.WebViewConfig.UrlCommonWebType.WalletRecharge,
                    Phone = SessionStore.User?.Phone
                };
            }

            // The URL fills the common web page format with SessionStore.Net.Admin and the
            // parameters as a query string, then goes straight to WebViewPage without the link
            // checks in ShowWebView.
            var url = string.Format(Business.Resources.ConfigSystem.UrlCommonWebpage, SessionStore.Net.Admin,
                queryParam.ConvertJsonToUrlQuery());
            Next(new WebViewPage(new WebViewPageParams()
            {
                Header = Strings.BookNotSupportBottom,
                WebUrl = url
            }));
        }
    }
}
