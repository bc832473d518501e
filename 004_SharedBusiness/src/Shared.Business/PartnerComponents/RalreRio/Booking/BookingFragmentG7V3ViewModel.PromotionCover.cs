/*
 * Swaps each route's banner back to its loading banner and stores the same routes in a new
 * collection; a null route list or data set leaves everything untouched.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Dashboard;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public partial class BookingFragmentG7V3ViewModel
    {
        public void SetDefaultPromotionCover()
        {
            var routes = RoutesList?.DataSet;
            if (routes == null)
            {
                return;
            }

            foreach (var route in routes)
            {
                route.Banner = route.LoadingBanner;
            }

            RoutesList.DataSet = new ObservableCollection<RoutesModel>(routes.ToList());
        }
    }
}
