/*
 * Supplies route-specific booking behaviour for a booking fragment: which route NextFragment gets,
 * the booking button's label and action, and how map location changes are handled. The base class
 * books a taxi by opening the confirm fragment. The delivery subclass first checks that the route
 * has vehicles. The multi-delivery subclass adds a shopping-cart badge kept current through
 * MessagingCenter, and pushes an order confirmation page whose callbacks lead to the order list.
 */
using System.Threading.Tasks;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Branch.DeliveryMulti;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Book.HowRoute
{
    public class BookingFragmentByRoute
    {
        protected BookingFragmentViewModel ViewModel { get; }
        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        protected BookingProcess BookingProcess => ViewModel.BookingProcess;
        public LabelLabelViewModel<string, string, View> BookingButton { get; set; }

        public BookingFragmentByRoute(BookingFragmentViewModel viewModel)
        {
            ViewModel = viewModel;
            // ViewModel is assigned before the virtual Init runs, so subclass overrides run during
            // base construction and can rely on ViewModel but not on anything their own
            // constructors set.
            Init(viewModel);
        }

        protected virtual void Init(BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);

            BookingButton = new LabelLabelViewModel<string, string, View>(() =>
            {
                BookingTrip();
            })
            { Text = Strings.BookTaxiBtn };

            BookingButton.Model = viewModel.NextFragment.CreateBookingButtonView(BookingButton);

        }

        public virtual void BookingTrip(ScheduleOrder t = null)
        {
            ViewModel.BookingProcess.ShowConfirmFragment(true);
        }

        public virtual bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            // UpdateFullByLocation is handed a callback that refreshes the view after a route
            // change; a non-empty result shows the landmark support view and returns true,
            // otherwise the not-supported view is shown and false is returned.
            if (!ActiveBooked.UpdateFullByLocation(lat, lng, () =>
            {
                ViewModel.UpdateViewWhenChangedRoute();
            }).Empty())
            {
                ViewModel.BookingProcess.ShowLandmarkSupportView(lat, lng);
                Logger.Debug("UpdateLandmarkRouteVehicle vehicleData.IsEmpty()=>>>>>");
                return true;
            }

            ViewModel.BookingProcess.ShowLandmarkNotSupportView();
            return false;
        }

        /// <summary>
        /// Has neither setter nor initializer, so it yields null here; the multi-delivery subclass
        /// overrides it to build a view.
        /// </summary>
        public virtual View ShoppingCardView { get; }
    }

    public class BookingFragmentByRouteOfDelivery : BookingFragmentByRoute
    {
        public BookingFragmentByRouteOfDelivery(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetDeliveryRoute(ViewModel.BookingPageViewModel);

            BookingButton = new LabelLabelViewModel<string, string, View>(() =>
            {
                BookingTrip();
            })
            { Text = Strings.DeliveryButton };

            BookingButton.Model = viewModel.NextFragment.CreateBookingButtonView(BookingButton);
        }

        /// <summary>
        /// Shows a toast and stops when the active booking has no vehicles in its route, null or
        /// empty alike; otherwise opens the order confirmation fragment rather than the base
        /// confirm fragment.
        /// </summary>
        public override void BookingTrip(ScheduleOrder t = null)
        {
            var vehicleData = ActiveBooked.GetVehiclesInRoute();
            if (vehicleData == null || vehicleData.Count == 0)
            {
                Toast.Show(Strings.NoServiceTypeToOrder);
                return;
            }

            ViewModel.BookingProcess.ShowConfirmOrderFragment();
        }

        /// <summary>
        /// Delivery routes skip the location lookup and always show the landmark support view.
        /// </summary>
        public override bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            ViewModel.BookingProcess.ShowLandmarkSupportView(lat, lng);
            return true;
        }

        public override View ShoppingCardView { get; }
    }

    public class BookingFragmentByRouteOfDeliveryMulti : BookingFragmentByRoute
    {
        public LabelViewModel<int> ShoppingCardVm { get; set; }

        public BookingFragmentByRouteOfDeliveryMulti(BookingFragmentViewModel viewModel) : base(viewModel)
        {
            MessagingCenter.Unsubscribe<SessionStore>(this, "AddToCard");
            // The "AddToCard" message carries the new cart count, written to ShoppingCardVm.Text,
            // which the cart badge is bound to; ShoppingCardVm already exists because Init ran
            // inside the base constructor.
            MessagingCenter.Subscribe<SessionStore, int>(this, "AddToCard", (sender, i) => { ShoppingCardVm.Text = i; });

            MessagingCenter.Unsubscribe<SessionStore>(this, "BookOrderNow");
            MessagingCenter.Subscribe<SessionStore>(this, "BookOrderNow", (sender) =>
            {
                Logger.Debug("MessagingCenter MessagingCenterKey.BookOrderNow ", $"ViewModel.BookingPageViewModel.Id = {ViewModel.BookingPageViewModel.Id}");
                PageUtils.GoToPage(ViewModel.BookingPageViewModel.Id);
            });
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetDeliveryRoute(ViewModel.BookingPageViewModel);
            BookingButton = new LabelLabelViewModel<string, string, View>(() => BookingTrip())
            { Text = Strings.DeliveryButton };

            BookingButton.Model = viewModel.NextFragment.CreateBookingButtonView(BookingButton);

            // The cart count starts from the stored orders for the signed-in user's phone, and
            // tapping the cart pushes the order list page.
            ShoppingCardVm = new LabelViewModel<int>(() =>
            {
                PageMap.Next(new OrderListPage());
            }, 500)
            { Text = ScheduleOrderDao.Count(SessionStore.User.Phone) };
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            // Nothing further happens when the order fails BookingProcess validation.
            if (!ViewModel.BookingProcess.IsValidateOrderBeforeToConfirm()) return;

            // The confirm page receives the order being edited, if any; adding to cart pops the
            // confirm page and then pushes the order list, while booking now pushes the order list
            // and removes the booking page by its Id one second later.
            PageMap.Next(new OrderConfirmPage(new ConfirmFragmentParam()
            {
                OldScheduleOrder = t,
                AddToCard = async (type, order) =>
                {
                    await PageMap.GoBack();
                    PageMap.Next(new OrderListPage());
                },
                BookNow = async order =>
                {
                    PageMap.Next(new OrderListPage());
                    await Task.Delay(1000);
                    PageUtils.RemoveCenterPage(ViewModel.BookingPageViewModel.Id);
                }
            }));
        }

        public override bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            ViewModel.BookingProcess.ShowLandmarkSupportView(lat, lng);
            return true;
        }

        public override View ShoppingCardView
        {
            get
            {
                // A new view and tap handler are built on each read; the tap runs the cart view
                // model's command if it has one.
                var tap = new TapGestureRecognizer();
                tap.Tapped += new ClickHandler((o, args) => ShoppingCardVm.CommandExecute?.Invoke()).Click;

                var view = new ShoppingCardButton()
                {
                    IconColor = Color.White,
                    IconText = "\uF07A",
                    IconFontFamily = FontFamilyCore.FontAwesome5ProLight,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    IsVisible = ShoppingCardVm.IsVisible,
                    BadgeNumber = ShoppingCardVm.Text
                };

                view.GestureRecognizers.Add(tap);
                // BadgeNumber is bound to ShoppingCardVm.Text so later "AddToCard" counts update
                // the badge, while IsVisible is copied once and does not follow later changes.
                view.SetBinding(ShoppingCardButton.BadgeNumberProperty, nameof(LabelViewModel<int>.Text));
                view.BindingContext = ShoppingCardVm;

                return view;
            }
        }
    }
}
