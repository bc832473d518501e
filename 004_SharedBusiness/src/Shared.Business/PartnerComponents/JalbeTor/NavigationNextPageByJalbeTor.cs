/*
 * Routes the booking step to JalbeTorNextFragment, which receives the current page view model.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class NavigationNextPageByJalbeTor : NavigationNextPage

    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new JalbeTorNextFragment(pageViewModel);
        }
    }
}
