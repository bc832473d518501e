/*
 * A developer screen that lists named API checks and runs the chosen one when its row is tapped.
 * Each check builds a request, partly from the shared session store's active booking and user, and
 * sends it through a connect controller. It then pushes a ZApiView showing the label, request and
 * response. InitializeComponent must run first, because the list and the wait indicator are
 * created from the XAML.
 */
using System;
using System.Collections.Generic;
using MagicGradients;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Connect.Http.OrderTrip;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Http
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZApiUtils
    {
        public ZApiUtils()
        {
            InitializeComponent();
            // Each row pairs a display label with the action to run. The tap handler below casts
            // ItemData back to Tuple<string, Action>, so every item must keep that type.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>()
            {
                new Tuple<string, Action>("CheckPriceAndSaleOffCode", () =>
                {
                    // The request is not sent here. It is sent only when the promotion page calls
                    // back on accept or cancel, using the code and type that page passes in.
                    PageMap.Next(new PromotionPage(new PromotionPageParam()
                    {
                        AcceptCallback = async (param) =>
                        {
                            // A missing company or route becomes 0 through the null-conditional
                            // and ?? fallback. The coordinates are fixed literals converted with
                            // the Float extension, not values read from the booking.
                            CheckPriceAndSaleOffCodeRequest request = new CheckPriceAndSaleOffCodeRequest()
                            {
                                CompanyId = Business.Storage.SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
                                SaleCode = param.Code,
                                UserName = Business.Storage.SessionStore.User.Phone,
                                Password = Business.Storage.SessionStore.User.Password,
                                CarTypeId = BookingUtils.GetAllVehicleType(Business.Storage.SessionStore.ActiveBooked),
                                RouterId = Business.Storage.SessionStore.ActiveBooked.Route?.RouteId ?? 0,
                                FromCoordinateLat = 20.995614.Float(),
                                FromCoordinateLng = 105.830492.Float(),
                                ToCoordinateLat = 20.963401.Float(),
                                ToCoordinateLng = 105.798049.Float(),
                                Distance = Business.Storage.SessionStore.ActiveBooked.DistanceAb,
                                PromotionActionType = (byte)param.Type,
                                FeaturedId = 0
                            };

                            // Post is awaited so that ZApiView receives the finished response
                            // together with the request that produced it.
                            var response = await new CheckPriceAndSaleOffCodeController().Post(request);
                            await Navigation.PushAsync(new ZApiView("CheckPriceAndSaleOffCode", request, response));
                        },
                        CancelCallback = async (param) =>
                        {
                            // The cancel path builds and sends the same request as accept, so both
                            // ways out of the promotion page run the check.
                            CheckPriceAndSaleOffCodeRequest request = new CheckPriceAndSaleOffCodeRequest()
                            {
                                CompanyId = Business.Storage.SessionStore.ActiveBooked.Company?.CompanyKey ?? 0,
                                SaleCode = param.Code,
                                UserName = Business.Storage.SessionStore.User.Phone,
                                Password = Business.Storage.SessionStore.User.Password,
                                CarTypeId = BookingUtils.GetAllVehicleType(Business.Storage.SessionStore.ActiveBooked),
                                RouterId = Business.Storage.SessionStore.ActiveBooked.Route?.RouteId ?? 0,
                                FromCoordinateLat = 20.995614.Float(),
                                FromCoordinateLng = 105.830492.Float(),
                                ToCoordinateLat = 20.963401.Float(),
                                ToCoordinateLng = 105.798049.Float(),
                                Distance = Business.Storage.SessionStore.ActiveBooked.DistanceAb,
                                PromotionActionType = (byte)param.Type,
                                FeaturedId = 0
                            };

                            var response = await new CheckPriceAndSaleOffCodeController().Post(request);
                            await Navigation.PushAsync(new ZApiView("CheckPriceAndSaleOffCode", request, response));
                        }
                    }));
                }),
                new Tuple<string, Action>("RealTimeCarInfo4", () =>
                {
                    // Empty favourite and deny lists with IsOnlyFavorite set to 0 give a near-car
                    // query with no company filters.
                    CarNearRequest request = new CarNearRequest()
                    {
                        CompanyIdsFavorite = new List<int>(),
                        IsOnlyFavorite = 0,
                        CompanyIdsDeny = new List<int>()
                    };
                    
                    // OnSubscribe returns an object on which the OnError and OnComplete callbacks
                    // are chained. Only completion leads to navigation.
                    new RealTimeCarInfo4Controller().OnSubscribe(request)
                        .OnError((i, response) =>
                        {

                        })
                        .OnComplete((response, id) =>
                        {
                            // This push runs inside the completion callback, so it happens after
                            // the tap handler has already returned.
                            Navigation.PushAsync(new ZApiView("RealTimeCarInfo4", request, response));
                        });
                })
            };

            SfListViewName.ItemTapped += async (sender, args) =>
            {
                // Only data rows run an action. Taps on other row types, or rows without data,
                // return before the wait indicator is shown.
                if (args.ItemData is null || args.ItemType != ItemType.Record)
                {
                    return;
                }
                
                await WaitCircle.Show();
                Tuple<string, Action> item = (Tuple<string, Action>)args.ItemData;
                // Invoke returns once the action's synchronous part has run. Work inside the
                // awaited callbacks and subscriptions can continue after the indicator is
                // dismissed on the next line.
                item.Item2?.Invoke();
                await WaitCircle.Dismiss();
            };
        }
    }
}
