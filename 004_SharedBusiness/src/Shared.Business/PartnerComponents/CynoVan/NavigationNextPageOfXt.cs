/*
 * Plugs this partner's own pages into the shared navigation by overriding which fragment helper,
 * home booking page and account detail page are used.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.CynoVan.Account;
using Shared.Business.PartnerComponents.CynoVan.Book;
using Shared.Business.Storage;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.CynoVan
{
    public class NavigationNextPageOfXt : NavigationNextPage
    {
        /// <summary>
        /// Each getter builds a new object per call, and nothing is cached.
        /// </summary>
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel) => new NextFragmentOfXt(pageViewModel);
        public override LfContentPage GetHomeBookingPage() => new BookingPageOfXt();

        public override void ShowAccountDetailPage()
        {
            // Navigates directly through PageMap rather than returning the page.
            PageMap.Next(new AccountDetailOfXtPage());
        }
    }
}
