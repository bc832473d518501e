/*
 * Supplies the G7 pages for the navigation hooks of NavigationNextPage. The Get methods build a
 * page or fragment and return it to the caller, while the Show methods build the page and push it
 * themselves through PageMap.Next or NavigationUtils.NextOnly. No state is kept between calls, and
 * each call creates a fresh page object. The booking flow is handed to NextFragmentOfG7V3, which
 * receives the caller's page view model.
 */
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.Constant;
using Shared.Business.PartnerComponents.CalviRio.Account;
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using AccountDetailOfG7Page = Shared.Business.PartnerComponents.CalviRio.Account.AccountDetailOfG7Page;
using AccountEditPage = Shared.Business.Components.Account.AccountEditPage;
using BookingPageOfG7 = Shared.Business.PartnerComponents.CalviRio.BookingPageOfG7;

namespace Shared.Business.PartnerComponents.RalreRio
{
    public class NavigationNextPageOfG7V3 : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(
            Components.Home.Main.IPageViewModel pageViewModel)
        {
            // The view model is passed through so the fragment can swap views and change the
            // header of the page that hosts it.
            return new NextFragmentOfG7V3(pageViewModel);
        }

        public override LfContentPage GetHomeBookingPage()
        {
            return new BookingPageOfG7();
        }

        public override void ShowMainBooking()
        {
            ShowHomeBookingPage(true);
        }

        public override void ShowAccountDetailPage()
        {
            PageMap.Next
            (
                new AccountDetailOfG7Page()
            );
        }

        public override void ShowAccountEditPage()
        {
            var config = Config.ConfigParam.GetAccountConfig();
            // Only the ConfirmRef template gets the G7 edit page. Any other template value falls
            // back to the shared AccountEditPage from Components.Account, which the using alias at
            // the top picks over any other type of that name.
            if (config.Temp == AccountConfigTemp.ConfirmRef)
            {
                NavigationUtils.NextOnly(new AccountEditPageG7());
            }
            else
            {
                NavigationUtils.NextOnly(new AccountEditPage());
            }
        }

        public override Page GetSignInPage(Components.Register.SignInParam param)
        {
            return new SignInPageOfG7(param);
        }

        public override void ShowHighlightLocationPage(HighlightLocationPageParams param)
        {
            PageMap.Next
            (
                new Components.HighlightLocation.HighlightLocationPageV2(param)
            );
        }

        public override ContentPage GetMemberCardPage(MemberCardParam response)
        {
            return new MemberCard.MemberCardPageG7(response);
        }

        public override Page GetSignUpPage(Components.Register.RegisterParam registerParam)
        {
            return new SignUpG7Page(registerParam);
        }
    }
}
