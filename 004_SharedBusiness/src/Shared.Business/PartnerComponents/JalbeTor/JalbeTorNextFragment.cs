/*
 * Supplies a partner-specific booking flow: it swaps in its own car-view process, narrows the
 * session's company list by motorbike routes, and builds the booking screen's company-picker and
 * booking button. The company filter reads regions, companies and the active booking from
 * SessionStore. The picker button is handed a callback that re-runs that filter rather than a
 * fixed list.
 */
using System.Collections.Generic;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class JalbeTorNextFragment : NextFragment
    {
        public JalbeTorNextFragment(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        public override ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCarTcpProcessJalbeTor(model);
        }

        public override List<Company> CompaniesByActiveRoute()
        {
            // Holds the first motorbike route found in each region; a region without one adds
            // nothing.
            var routeMotorBike = new List<Route>(1);

            foreach (var map in SessionStore.Current.Regions)
            {
                var find = map.Value.Routes.Find(r => r.RouteOption.RouteActionType == RouteActionType.MotorBike);
                if (find != null)
                {
                    routeMotorBike.Add(find);
                }
            }

            // With no motorbike route in any region there is nothing to filter by, so every
            // company is offered.
            if (routeMotorBike.Count == 0)
            {
                return SessionStore.Current.Companies;
            }

            // Example: regions give motorbike routes for companies 1 and 2; if the booking is on
            // one of those routes the result is companies 1 and 2, otherwise it is every company
            // except 1 and 2.
            var route = routeMotorBike.Find(r => r.RouteId == SessionStore.ActiveBooked.Route?.RouteId);
            return route != null
                ? SessionStore.Current.Companies.FindAll(
                    company => routeMotorBike.Find(r => r.CompanyId == company.CompanyKey) != null)
                : SessionStore.Current.Companies.FindAll(
                    company => routeMotorBike.Find(r => r.CompanyId == company.CompanyKey) == null);
        }

        public override View BookingTopRightView
        {
            get
            {
                // No booked route means the booking screen gets no top-right view.
                if (SessionStore.ActiveBooked.Route == null)
                {
                    return null;
                }

                // The button is always built but is visible only when SELECT_FAVORITE_COMPANY is
                // enabled and the active route is neither motorbike nor delivery.
                var selectCompanyButton = new SelectCompanyButton(() => CompaniesByActiveRoute())
                {
                    Padding = new Thickness(3),
                    BackgroundColor = Color.White,
                    BorderColor = Colors.Primary,
                    BorderWidth = 2,
                    CornerRadius = 8,
                    IsVisible = ConfigParam.GetBoolean("SELECT_FAVORITE_COMPANY", false) && RouteUtils.IsActiveMotorBike == false && !RouteUtils.IsDelivery
                };

                return selectCompanyButton;
            }
        }

        public override View CreateBookingButtonView(LabelLabelViewModel<string, string, View> viewModel)
        {
            var view = new BookingButtonWithTime();
            view.SetBinding(BookingButtonWithTime.TextProperty, "Text");
            view.SetBinding(BookingButtonWithTime.CommandProperty, "Command");
            // The view model's Title feeds the button's time display rather than a heading.
            view.SetBinding(BookingButtonWithTime.TimeProperty, "Title");

            view.BindingContext = viewModel;

            return view;
        }
    }
}
