/*
 * Overrides the CalviRio navigation so that the booking step returns a NextFragmentOfG7V2 built
 * around the given page view model.
 */
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2
{
    public class NavigationNextPageOfG7V2 : CalviRio.NavigationNextPageOfG7
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new NextFragmentOfG7V2(pageViewModel);
        }
    }
}
