/*
 * Supplies the GalteTix variants of the pages, popups and defaults that NavigationNextPage
 * exposes, so callers that go through the base type get these screens instead. Most overrides
 * build and return a fresh instance on each call and keep no state. The popup methods pass their
 * popup to LfPopupPage.Show and await it. The contact link comes from ConfigSystem, while the
 * admin link is fixed in code.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.Register;
using Shared.Business.PartnerComponents.GalteTix.Book;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Shared.Business.PartnerComponents.GalteTix.History;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Resources;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Confirm;

namespace Shared.Business.PartnerComponents.GalteTix
{
    public class NavigationNextPageByGalteTix : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentGalteTix(pageViewModel);
        }

        public override Page GetSignInPage(SignInParam param)
        {
            return new SignInJalbeTorPage(param);
        }

        public override Page GetHomeDashboardTabPage()
        {
            return new HomeDashboardSfTabPageGalteTix();
        }

        /// <summary>
        /// Because this is async void, callers cannot await the popup or catch its errors. The
        /// resource argument is not used, so the popup always shows the fixed thank-you title,
        /// content and icon.
        /// </summary>
        public override async void ShowThankPopup(TripResource resource = null)
        {
            var p = new NotifyPageParam()
            {
                Title = Strings.ThankYouTitle,
                Content = Strings.ThankYouContent,
                Icon = "\uF058"
            };
            await LfPopupPage.Show(new NotifyPagePopup(p));
        }

        /// <summary>
        /// The prices list is not passed to the popup, so it cannot show the per-vehicle amounts.
        /// </summary>
        public override async Task ShowVehicleNotEnoughWalletPopup(List<CheckBeforeBookOrderItem> prices)
        {
            await LfPopupPage.Show(new WalletNotEnoughPopup());
        }
        /// <summary>
        /// Only the TCP process reaches the popup; the string argument is ignored.
        /// </summary>
        public override async Task ShowNoCarPopup(ViewCarTcpProcess tcpProcess, string str)
        {
            await LfPopupPage.Show(new NoCarPopupGalteTix(tcpProcess));
        }

        public override Page GetSignUpPage(RegisterParam registerParam)
        {
            return new SignUpJalbeTorPage(registerParam);
        }

        public override string ElectronicContactLink => ConfigSystem.ElectronicContactNewLink;

        /// <summary>
        /// Unlike ElectronicContactLink, this address is a literal and does not come from
        /// ConfigSystem.
        /// </summary>
        public override string AdminExternalLink => "https://app.partner-admin.example/";

        protected override PopupPage GetVehicleTypePopup(VehicleTypeParam param)
        {
            return new VehicleTypePopupGalteTix(param);
        }

        /// <summary>
        /// Returns five onboarding items in reverse order, from BoardingTitle5 with
        /// OnBoarding_05.png down to BoardingTitle1 with OnBoarding_01.png. A new list is built on
        /// each call, so callers may change it without affecting later calls.
        /// </summary>
        public override List<OverviewItem> GetOverviewItemDefault()
        {
            return new List<OverviewItem>()
            {
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle5,
                    ImageUrl = "OnBoarding_05.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle4,
                    ImageUrl = "OnBoarding_04.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle3,
                    ImageUrl = "OnBoarding_03.png"
                },
                new OverviewItem()
                {
                    Title = Strings.BoardingTitle2,
                    ImageUrl = "OnBoarding_02.png"
                },
                new OverviewItem()
                {
                    Title  = Strings.BoardingTitle1,
                    ImageUrl = "OnBoarding_01.png"
                }
            };
        }
        public override Layout<View> GetDashboardHistoryTabView(bool isVisibleHeader)
        {
            // The header flag is passed through, and null is always given as the second
            // constructor argument.
            return new HistoryTabViewGalteTix(isVisibleHeader, null);
        }
    }
}
