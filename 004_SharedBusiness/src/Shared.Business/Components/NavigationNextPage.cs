/*
 * Builds the app's pages and popups and routes them through PageMap, which either pushes onto the
 * stack (Next), swaps the root (Replace) or opens a modal through PageMap.Navigation. Most members
 * are virtual factories, so a subclass can change which page types are used while the flow
 * methods, such as ShowHomeBookingPage calling GetHomeBookingPage, stay the same. Branches are
 * read from shared state. AppThemeConfigUtils.IsDashboard picks the dashboard UI or the booking
 * UI, ConfigParam settings pick the account page and the map modal variants, and
 * SessionStore.ActiveBooked supplies the company phone and the route's vehicle types.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Register;
using Shared.Business.Components.Search;
using Shared.Business.Components.Search.OnMap;
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Preference;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History;
using Shared.Business.Config;
using Shared.Business.Languages;
using Xamarin.Forms;

namespace Shared.Business.Components
{
    public class NavigationNextPage
    {
        public NavigationNextPage()
        {
            Logger.Debug($"{nameof(NavigationNextPage)} ==", GetType().Name);
        }
        /// <summary>
        /// The base version wraps the view model in a plain NextFragment, and subclasses can return
        /// a different fragment for the booking flow.
        /// </summary>
        public virtual NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragment(pageViewModel);
        }

        /// <summary>
        /// Both branches replace the root. The dashboard theme gets the dashboard tab page, and the
        /// other theme gets the booking page through ShowHomeBookingPage(true).
        /// </summary>
        public virtual void ShowMainBooking()
        {
            if(AppThemeConfigUtils.IsDashboard)
            {
                ToDashboard();
            }
            else
            {
                ShowHomeBookingPage(true);
            }
        }

        protected void ToDashboard()
        {
            // The page is wrapped in a NavigationPage with white bar text on the Primary colour,
            // the same styling ShowHomeBookingPage uses when it replaces the root.
            var page = new NavigationPage(GetHomeDashboardTabPage()) {BarTextColor = Color.White};

            page.BarBackgroundColor = Colors.Primary;

            PageMap.Replace(page);
        }

        public virtual void ShowHomeBookingPage(bool isReplace = false)
        {
            // This fallback only matters when an override of GetHomeBookingPage returns null,
            // because the base version always returns a page.
            LfContentPage page = GetHomeBookingPage() ?? (LfContentPage)new BookingPageOfNewUi();
            // When isReplace is true, the page becomes the new root inside its own styled
            // NavigationPage. When it is false, the page is pushed onto the current stack
            // unwrapped.
            if (isReplace)
            {
                var navPage = new NavigationPage(page) {BarTextColor = Color.White};
                navPage.BarBackgroundColor = Colors.Primary;
                PageMap.Replace(navPage);
            }
            else
            {
                PageMap.Next(page);
            }

            // AfterNewNavigationPage runs after the page is attached, in both branches.
            page.AfterNewNavigationPage();
        }


        /// <summary>
        /// Returns the session's company list unfiltered. ShowCallPopup uses it when the active
        /// booking has no company phone.
        /// </summary>
        public virtual List<Company> CompaniesByCallPhone()
        {
            var sessionStore = SessionStore.Current;
            return sessionStore.Companies;
        }

        /// <summary>
        /// Đối với màn hình home booking, khi khách hàng bấm home. Hệ thống sẽ trả lại sự kiện cho hàm ở dưới 
        /// Sau đấy thông qua các page form ảo, thì có thể làm sự kiện show các vấn đề mong muốn.
        /// </summary>
        /// <returns></returns>
        public virtual LfContentPage GetHomeBookingPage()
        {
            // Reads the same IsDashboard flag as ShowMainBooking, so both choose the dashboard or
            // the new-UI variant together.
            if (AppThemeConfigUtils.IsDashboard)
            {
                return new BookingPageOfDashBoard();
            }

            return new BookingPageOfNewUi();
        }

        public virtual Page GetSignInPage(SignInParam param)
        {
            return new SignInPage(param);
        }

        public virtual Page GetSignUpPage(RegisterParam registerParam)
        {
            return new SignUpPageV2(registerParam);
        }

        public Page GetValidateSmsPage(ValidateSmsParam param)
        {
            return new ValidateSmsV2Page(param);
        }

        public virtual Page GetSetupPasswordPage(SetupPasswordParam param)
        {
            return new SetupPasswordPage(param);
        }

        public virtual Page GetHomeDashboardTabPage()
        {
            return new HomeDashboardTabPage();
        }

        public virtual Layout<View> GetDashboardTabView()
        {
            return new DashboardTabView();
        }

        public void ShowPermissionPage()
        {
            // Trường hợp này là khách hàng chuyển phiên bản cũ qua phiên bản mới. 
            // Nên cần đặt lại thời gian là null để cache ở lại giao diện UI OTP
            SharedCache.TimeWaitSmsV2 = null;
            // The overview is shown only when both the account config switch and the cached
            // IsShowOverView flag are true.
            if (ConfigParam.GetAccountConfig().IsOverView && SharedCache.IsShowOverView)
            {
                // The flag is cleared before the page is shown, so later calls go straight to the
                // permission page.
                SharedCache.IsShowOverView = false;
                PageMap.Replace(new OverviewPage());
            }
            else
            {
                PageMap.ShowPermissionPage();
            }
        }

        public virtual void ShowHighlightLocationPage(HighlightLocationPageParams param)
        {
            PageMap.Next(new HighlightLocationPageV2(param));
        }

        public virtual void ShowThankPopup(TripResource resource = null)
        {
            ThankPopup.Show(resource);
        }

        /// <summary>
        /// Reads the vehicle types through SessionStore.ActiveBooked.Route without null checks, so
        /// it expects an active booking that has a route.
        /// </summary>
        public virtual async Task ShowVehicleNotEnoughWalletPopup(List<CheckBeforeBookOrderItem> prices)
        {
            await VehicleNotEnoughWalletPopup.Show(new VehicleNotEnoughWalletParam
            {
                Prices = prices,
                VehicleTypes = SessionStore.ActiveBooked.Route.VehicleTypes
            });
        }

        public virtual async Task ShowNoCarPopup(ViewCarTcpProcess tcpProcess, string str)
        {
            await LfPopupPage.Show(new NoCarPopup(tcpProcess, str));
        }

        public virtual void ShowCallPopup(Action showPopup = null)
        {
            // When the active booking's company has a non-blank phone, the number is dialled
            // directly. Otherwise a popup lists every session company and receives showPopup as
            // its callback.
            var companyPhone = SessionStore.ActiveBooked?.Company?.Phone;
            if (!string.IsNullOrWhiteSpace(companyPhone))
            {
                Utils.CallPhone(companyPhone);
            }
            else
            {
                CallCompanyPopupViewModel.Show(CompaniesByCallPhone(), showPopup);
            }
        }

        /// <summary>
        /// Đường dẫn khách hàng điện tử
        /// </summary>
        public virtual string ElectronicContactLink => ConfigSystem.PassengerElectronicContactLink;

        /// <summary>
        /// Đường dẫn admin để đẩy token trong webview
        /// </summary>
        public virtual string AdminExternalLink => SessionStore.Net.Admin;

        /// <summary>
        /// Trang xem thông tin cá nhân
        /// </summary>
        public virtual void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailPage());
        }

        /// <summary>
        /// Trang cập nhật thông tin cá nhân
        /// </summary>
        public virtual void ShowAccountEditPage()
        {
            PageMap.Next(new AccountEditPage());
        }

        public virtual void ShowAccountPage()
        {
            var memberCardAndBonusPointConfig = ConfigParam.GetMemberCardAndBonusPointConfig();
            if (memberCardAndBonusPointConfig.UseBonusPoint)
            {
                PageMap.Next(new AccountPage());
            }
            else
            {
                PageMap.Next(new AccountPageV2());
            }
        }

        /// <summary>
        /// Trang chọn loại xe
        /// </summary>
        public async void ShowVehicleTypePopup(VehicleTypeParam param)
        {
            // Empty vehicle types in param are filled from the active company's route. If that
            // list is also empty, a short toast is shown and no popup opens.
            if (param.VehicleTypes.Empty())
            {
                var vehicleTypes = GetRouteVehicleOfActiveCompany();
                if (vehicleTypes.Empty())
                {
                    Toast.Show(Strings.VehicleNotExist, ToastDuration.Short);
                    return;
                }
                param.VehicleTypes = vehicleTypes;
            }

            await LfPopupPage.Show(GetVehicleTypePopup(param));
        }

        /// <summary>
        /// Uses ?. only on Route, so this returns null when there is no route but still
        /// dereferences ActiveBooked.
        /// </summary>
        public virtual List<VehicleType> GetRouteVehicleOfActiveCompany()
        {
            return SessionStore.ActiveBooked.Route?.VehicleTypes;
        }

        protected virtual PopupPage GetVehicleTypePopup(VehicleTypeParam param)
        {
            return new VehicleTypePopup(param);
        }

        /// <summary>
        /// The base version returns null, and subclasses supply the default overview items.
        /// </summary>
        public virtual List<OverviewItem> GetOverviewItemDefault()
        {
            return null;
        }

        public virtual Layout<View> GetDashboardHistoryTabView(bool isVisibleHeader)
        {
            return new DashboardHistoryTabView(isVisibleHeader, null);
        }

        public virtual void ShowConfirmPromotion(PromotionPageParam param)
        {
            PageMap.Next(new PromotionPage(param));
        }

        public virtual ContentPage GetMemberCardPage(MemberCardParam param)
        {
            return new MemberCardPage(param);
        }

        #region Language

        public virtual View LanguageView => new LanguageByActiveFlag();

        /// <summary>
        /// The base version returns null, so no language switcher is provided for the booking
        /// screen unless a subclass adds one.
        /// </summary>
        public virtual View LanguageViewBooking => null;

        #endregion

        public virtual async void SelectGymAddress(SearchAddressPageParams param)
        {
            // MapTemp.Multi opens SearchAddressOnMapModalV2, and every other value opens
            // SearchAddressOnMapModal. Both are pushed as modals, not onto the page stack.
            if (ConfigParam.GetSearchAddressConfig().MapTemp == MapTemp.Multi)
            {
                await PageMap.Navigation.PushModalAsync(new SearchAddressOnMapModalV2(param));
            }
            else
            {
                await PageMap.Navigation.PushModalAsync(new SearchAddressOnMapModal(param));
            }
        }
    }
}
