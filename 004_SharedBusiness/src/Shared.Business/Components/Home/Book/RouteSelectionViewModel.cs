/*
 * Backs the route picker: it builds the route list from the active region of the current booking
 * and handles taps on its rows. Taps are dispatched by the route's action type to a toast, an
 * information popup, a limousine web page, or a real route change that updates selection, the
 * active booking's route and the booking process. UpdateParam must be called before a tap reaches
 * the route-change branch, since BookingFragmentViewModel is otherwise unset.
 */
using Shared.Business.Storage;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Core.MVVM;
using Shared.Core.Extender;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;

namespace Shared.Business.Components.Home.Book
{
    public class RouteSelectionViewModel : BindableBase
    {
        public BookingFragmentViewModel BookingFragmentViewModel { get; set; }

        private ObservableCollection<RoutesModel> _routesList;
        public ObservableCollection<RoutesModel> RoutesList
        {
            get => _routesList;
            set => SetProperty(ref _routesList, value, nameof(RoutesList));
        }

        public DelegateCommand<object> ListRouteTapCommand { get; set; }
        private Action _changeRoute;

        public RouteSelectionViewModel()
        {
            ListRouteTapCommand = new DelegateCommand<object>(ListRouteTapExecute, 500);
            // The list is read once here from SessionStore.ActiveBooked; RoutesList stays null
            // when there is no active region.
            GetRouteList();
        }

        public void UpdateParam(BookingFragmentViewModel viewModel, Action changeRoute)
        {
            _changeRoute = changeRoute;
            BookingFragmentViewModel = viewModel;
        }

        private void GetRouteList()
        {
            // Route id 0 is used when no route is active, so InitActiveRoute compares against 0.
            var activeRouteId = SessionStore.ActiveBooked.Route?.RouteId ?? 0;
            RoutesList = SessionStore.ActiveBooked.ActiveRegion?.Routes
                .Select(route => new RoutesModel(route).InitRouteName().InitActiveRoute(activeRouteId).InitSource())
                .ToObservableCollection();
        }

        private async void ListRouteTapExecute(object obj)
        {
            // Only record rows whose data casts to RoutesModel are handled; other item types are
            // ignored.
            if (obj is ItemTappedEventArgs { ItemType: ItemType.Record, ItemData: { } itemData } && itemData.CastObject<RoutesModel>() is { } route)
            {
                var model = route.Model;
                if (model.RouteOption?.RouteActionType == RouteActionType.IsUpdate)
                {
                    Core.Dialog.Toast.Show(Core.Resources.Strings.FeatureIsUnderDevelopment);
                    return;
                }

                if (model.RouteOption?.RouteActionType == RouteActionType.BookingCar ||
                    model.RouteOption?.RouteActionType == RouteActionType.SelfDriving)
                {
                    await RoutePopup.ShowAsync(new RoutePopupModel(
                        image: model.RouteOption?.ImageBanner,
                        phone: model.RouteOption?.PhoneNumber,
                        link: model.RouteOption?.LinkWeb,
                        content: model.RouteOption?.Content
                    ));
                    return;
                }

                if (model.RouteOption?.RouteActionType == RouteActionType.BookingLimousine)
                {
                    // Uses the route's web link formatted with the user's phone when present, else
                    // a search URL built from the configured limousine domain and the phone.
                    var url = !string.IsNullOrWhiteSpace(model.RouteOption?.LinkWeb)
                        ? model.RouteOption?.LinkWeb.Formats(SessionStore.User.Phone)
                        : "http://" + Config.ConfigParam.GetString("DOMAIN_LIMOUSINE") + "/customer/search?userName=" + SessionStore.User.Phone;

                    PageMap.Next(new Components.Limousine.LimousinePage(url!, model.RouteName));
                    return;
                }
                // Marks only the tapped route selected: with routes 3, 5 and 7, tapping 5 leaves 5
                // at opacity 1.0 and 3 and 7 at 0.5.
                foreach (var routesModel in RoutesList)
                {
                    routesModel.IsSelected = routesModel.Model.RouteId == model.RouteId;
                    routesModel.Opacity = routesModel.IsSelected ? 1.0 : 0.5;
                }
                SessionStore.ActiveBooked.SetRouteByAction(model, _changeRoute);
                BookingFragmentViewModel.BookingProcess.PressRouteTab(model);
            }
        }

    }
}
