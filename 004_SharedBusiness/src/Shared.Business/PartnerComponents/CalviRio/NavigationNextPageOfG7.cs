/*
 * Navigation for G7 screens under CalviRio, overriding the shared NavigationNextPage. The booking
 * step, the home booking page, the account detail page, the sign-in page and the
 * highlight-location page resolve to G7 or V2 classes, and all other navigation stays with the
 * base class. The booking fragment, the home page and the sign-in page are returned for the caller
 * to show. The account and highlight-location pages are pushed directly through PageMap.Next.
 */
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.CalviRio.Account;
using Shared.Business.PartnerComponents.CalviRio.Register;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Storage.Constant;
using Shared.Connect;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Shared.Core.Resources.FontFamilyCore;
using Shared.Business.Components.HighlightLocation;


namespace Shared.Business.PartnerComponents.CalviRio
{
    public class NavigationNextPageOfG7 : NavigationNextPage
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new CalviRio.Book.NextFragmentOfG7(pageViewModel);
        }

        public override LfContentPage GetHomeBookingPage()
        {
            return new BookingPageOfG7();
        }

        public override void ShowMainBooking()
        {
            // Showing the main booking screen goes through the base ShowHomeBookingPage with its
            // flag set to true.
            ShowHomeBookingPage(true);
        }

        public override void ShowAccountDetailPage()
        {
            PageMap.Next(new AccountDetailOfG7Page());
        }

        public override Page GetSignInPage(SignInParam param)
        {
            return new SignInPageOfG7(param);
        }

        public override void ShowHighlightLocationPage(HighlightLocationPageParams param)
        {
            // The caller's parameters pass unchanged to the V2 highlight-location page.
            PageMap.Next(new HighlightLocationPageV2(param));
        }
    }
}
