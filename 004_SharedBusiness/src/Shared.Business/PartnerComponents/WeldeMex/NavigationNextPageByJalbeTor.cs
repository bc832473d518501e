/*
 * Partner-specific navigation that overrides the base navigation to return this partner's own
 * pages, views and popups, and to choose data for them from the current session. Company and
 * vehicle lists are read from SessionStore, so they reflect whatever the session holds when the
 * method is called. Booking's main screen goes to the dashboard instead.
 */
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Register;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.History;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex
{
    public class NavigationNextPageByWeldeMex : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentWeldeMex(pageViewModel);
        }

        /// <summary>
        /// Booking's main screen is replaced by the dashboard through the base ToDashboard call.
        /// </summary>
        public override void ShowMainBooking()
        {
            ToDashboard();
        }

        public override List<Company> CompaniesByCallPhone()
        {
            // LINQ Distinct keeps the first company of each group that CompanyCompareByGroupName
            // treats as equal. The result is then sorted by ParentId and, within the same
            // ParentId, by Name.
            return SessionStore.Current.Companies.Distinct(new CompanyCompareByGroupName()).OrderBy(c => c.ParentId).ThenBy(c => c.Name).ToList();
        }

        public override Page GetHomeDashboardTabPage()
        {
            return new HomeDashboardSfTabPageJalbeTor();
        }

        public override Layout<View> GetDashboardTabView()
        {
            return new DashboardTabViewJalbeTor();
        }

        protected override Rg.Plugins.Popup.Pages.PopupPage GetVehicleTypePopup(VehicleTypeParam param)
        {
            return new VehicleTypePopupJalbeTor(param);
        }

        public override List<VehicleType> GetRouteVehicleOfActiveCompany()
        {
            var route = SessionStore.ActiveBooked.Route;
            // The null-conditional makes companyId nullable. When there is no active company it is
            // null, and null <= 0 is false, so that case does not return early.
            var companyId = SessionStore.ActiveBooked.Company?.CompanyKey;
            if (route?.VehicleTypes == null || companyId <= 0)
            {
                // Null means the route has no vehicle types or the company key is not positive. An
                // empty list means vehicle types exist but none is linked to this company.
                return null;
            }
            var vehicleTypes = route.VehicleTypes;
            List<VehicleType> vehicleTypes_a = new List<VehicleType>();
            foreach (var item in vehicleTypes)
            {
                // Vehicle types with a blank CompanyIds are linked to no company and are skipped.
                if (string.IsNullOrWhiteSpace(item.CompanyIds))
                {
                    continue;
                }
                // Matching is exact string equality per comma-separated entry. For example, "3,12"
                // splits to "3" and "12", so company 12 matches but company 1 does not. An entry
                // with spaces such as " 12" would not match.
                if (!string.IsNullOrWhiteSpace(item.CompanyIds.Split(',').FirstOrDefault(s => s == companyId.ToString())))
                {
                    vehicleTypes_a.Add(item);
                }
            }
            return vehicleTypes_a;
        }

        public override string ElectronicContactLink => ConfigSystem.PassengerElectronicContactLink;

        public override List<OverviewItem> GetOverviewItemDefault()
        {
            // Null is returned rather than a list of default overview items.
            return null;
        }

        public override void ShowCallPopup(Action showPopup = null)
        {
            // The popup lists the deduplicated, sorted companies from CompaniesByCallPhone.
            CallCompanyPopupViewModel.Show(this.CompaniesByCallPhone(), showPopup);
        }

        public override Page GetSignInPage(SignInParam param)
        {
            return new SignInJalbeTorPage(param);
        }

        public override async void ShowThankPopup(TripResource resource = null)
        {
            // The thank-you notification uses fixed title and content strings whatever resource is
            // passed.
            await LfPopupPage.Show(new NotifyPagePopup(new NotifyPageParam()
            {
                Title = Strings.ThankYouTitle,
                Content = Strings.ThankYouContent,
                Icon = "\uF058",
            }));
        }

        public override async Task ShowVehicleNotEnoughWalletPopup(List<CheckBeforeBookOrderItem> prices)
        {
            // The task completes when LfPopupPage.Show's task completes.
            await LfPopupPage.Show(new WalletNotEnoughPopup());
        }

        public override Page GetSignUpPage(RegisterParam registerParam)
        {
            return new SignUpJalbeTorPage(registerParam);
        }

        public override void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailV2Page());
        }

        public override Layout<View> GetDashboardHistoryTabView(bool isVisibleHeader)
        {
            return new HistoryTabViewJalbeTor(isVisibleHeader, null);
        }
    }
}
