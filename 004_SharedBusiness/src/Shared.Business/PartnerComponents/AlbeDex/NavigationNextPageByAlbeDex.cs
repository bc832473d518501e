/*
 * Sends the booking flow's next step to AlbeDex's own next-fragment type, while every other
 * navigation choice is inherited unchanged from the WeldeMex navigation class.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.AlbeDex;
using Shared.Business.PartnerComponents.WeldeMex;
using Shared.Core.Dependency;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerComponents.AlbeDex
{
    public class NavigationNextPageByAlbeDex : NavigationNextPageByWeldeMex
    {
        public override NextFragment GetBookNextFragment(IPageViewModel pageViewModel)
        {
            return new AlbeDex.NextFragmentAlbeDex(pageViewModel);
        }
    }
}
