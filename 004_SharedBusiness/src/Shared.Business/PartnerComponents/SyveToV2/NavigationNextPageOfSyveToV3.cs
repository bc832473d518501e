/*
 * Routes the booking step of next-page navigation to the SyveTo fragment, reusing everything else
 * from NavigationNextPageOfG7V3.
 */
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.SyveToV2
{
    public class NavigationNextPageOfSyveToV2 : Shared.Business.PartnerComponents.RalreRio.NavigationNextPageOfG7V3
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentOfSyveToV2(pageViewModel);
        }
    }
}
