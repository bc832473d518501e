/*
 * Fills the screen's route list and handles taps on its items, working against
 * SessionStore.ActiveBooked. ReloadRoute shows the routes of the active region, which is resolved
 * from the source address or from a fallback region that has routes. UpdateRouteWhenOutRegion
 * shows routes from every region. If no routes are found, the current list is left unchanged. A
 * tap either shows a message, opens a popup or web page, or sets the route, company, vehicle and
 * optional fixed destination before showing the confirm fragment.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Core.Dialog;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Limousine;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Core.Log;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2ViewModel
    {
        private class BookingConfirmOfG7V2RouteProcess
        {
            private readonly BookingConfirmOfG7V2ViewModel _viewModel;
            /// <summary>
            /// Read through the view model on each use, so it sees whatever list is assigned at
            /// that moment.
            /// </summary>
            private BindableLayoutViewViewModel<RoutesModel> RoutesList => _viewModel.RoutesList;

            private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            public BookingConfirmOfG7V2RouteProcess(BookingConfirmOfG7V2ViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            #region Routes

            public BindableLayoutViewViewModel<RoutesModel> CreateRoutesList() => new BindableLayoutViewViewModel<RoutesModel>(RouteTapItem, 2000);

            public void UpdateRouteWhenOutRegion()
            {
                // Routes from all regions are flattened first and then sorted by RouteOrder across
                // regions, not within each region.
                var dataSet = new List<RoutesModel>();
                foreach (var r in SessionStore.Current.Regions)
                {
                    foreach (var route in r.Value.Routes)
                    {
                        dataSet.Add(new RoutesModel(route).InitSource().InitBanner());
                    }
                }

                if (dataSet.Count == 0)
                {
                    // With no routes at all, the existing DataSet is kept and only a debug line is
                    // written.
                    Logger.Debug("Không lấy được tuyến theo vị trí này: " + ActiveBooked.SrcAddress.FormattedAddress);
                    return;
                }

                RoutesList.DataSet = dataSet.OrderBy(model => model.Model.RouteOrder).ToObservableCollection();
            }

            public async void ReloadRoute()
            {
                // The region is resolved from the source coordinates only when none is set; an
                // existing region is kept.
                ActiveBooked.ActiveRegion ??= ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
                if (ActiveBooked.ActiveRegion == null)
                {
                    // Falls back to a region that has routes; if that is also null, the list is
                    // left unchanged.
                    ActiveBooked.ActiveRegion = ActiveBooked.GetSupportRegionByHasRoute();
                    Logger.Debug("IsOutRegion ActiveBooked.ActiveRegion?.LandmarkId =>>>>>>>>>>>>", ActiveBooked.ActiveRegion?.LandmarkId);
                    if (ActiveBooked.ActiveRegion == null) return;
                }

                // A null Routes collection gives a null dataSet, which the next check treats like
                // an empty one.
                var dataSet = ActiveBooked.ActiveRegion.Routes?.OrderBy(model => model.RouteOrder).Select(route => new RoutesModel(route).InitSource().InitBanner()).ToList();
                if (dataSet == null || dataSet.Count == 0)
                {
                    Logger.Debug("Không lấy được tuyến theo vị trí này: " + ActiveBooked.SrcAddress.FormattedAddress);
                    return;
                }

                RoutesList.DataSet = dataSet.ToObservableCollection();
            }

            private async void RouteTapItem(RoutesModel routesModel)
            {
                var route = routesModel.Model;
                // The action type decides the outcome in this order: IsUpdate shows a notice,
                // BookingCar or SelfDriving opens a popup, BookingLimousine opens a web page, and
                // any other type, including a null RouteOption, books the route.
                if (route.RouteOption?.RouteActionType == RouteActionType.IsUpdate)
                {
                    await UnitDialog.Get().SetMessage(Strings.FeatureIsUnderDevelopment).Show();
                    return;
                }

                if (route.RouteOption?.RouteActionType == RouteActionType.BookingCar || route.RouteOption?.RouteActionType == RouteActionType.SelfDriving)
                {
                    await RoutePopup.ShowAsync(new RoutePopupModel(route.RouteOption?.ImageBanner, route.RouteOption?.PhoneNumber, route.RouteOption?.LinkWeb, route.RouteOption?.Content));
                    return;
                }

                if (route.RouteOption?.RouteActionType == RouteActionType.BookingLimousine)
                {
                    // With no LinkWeb, the URL is built from the configured limousine domain and
                    // the user's phone; otherwise LinkWeb is formatted with the phone.
                    var url = string.IsNullOrWhiteSpace(route.RouteOption?.LinkWeb) ? "http://" + ConfigParam.GetString("DOMAIN_LIMOUSINE") + "/customer/search?userName=" + SessionStore.User.Phone : route.RouteOption?.LinkWeb.Formats(SessionStore.User.Phone);
                    PageMap.Next(new LimousinePage(url, route.RouteName));
                    return;
                }

                // The route is set before the vehicle type is read from it.
                ActiveBooked.SetRouteByAction(route, null);
                ActiveBooked.SetActiveCompanyByRegion();
                ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);
                // A fixed-destination route overwrites DstAddress with its parsed coordinates and
                // name; otherwise the current destination is kept.
                if (route.RouteOption?.IsFixedDestination == true)
                {
                    var address = new BaAddress
                    {
                        Lat = route.RouteOption.ToLatFixed.Float(),
                        Lng = route.RouteOption.ToLngFixed.Float(),
                        Name = route.RouteOption.ToAddressFixed,
                        FormattedAddress = route.RouteOption.ToAddressFixed
                    };
                    ActiveBooked.DstAddress = address;
                }

                // Shown directly, without the distance check in UpdateToAddress.
                _viewModel.ShowConfirmFragment();
            }

            #endregion
        }

    }
}
