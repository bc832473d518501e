/*
 * Holds the drawer menu entry shape and the booking-flow navigation used by a page view model.
 * NextFragment owns a NextRoute. The constructor chooses it (taxi by default), and
 * SetDeliveryRoute can replace it. NextFragment decides which booking, confirm, view-car or rating
 * view to show from app configuration and the trip state flags it receives, and hands confirm and
 * view-car screens to the current NextRoute. Both classes push views through the IPageViewModel
 * they were given and read or reset the shared Storage.SessionStore.ActiveBooked booking state,
 * while OtherBookingUtils handles the book-for-another-person route and RouteUtils reads the
 * active route's action type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components.Dashboard;
using Shared.Business.Config;
using Shared.Core.Binary;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Main
{
    public partial class NavigationItem : NavigationItem<DrawerId>
    {
        
    }
    /// <summary>
    /// Generic drawer menu entry keyed by TKey; the non-generic NavigationItem fixes the key to
    /// DrawerId, which is the type NavigationManager builds and sorts on.
    /// </summary>
    public class NavigationItem<TKey>
    {
        public TKey MenuId { get; set; }
        
        public string DrawerName { get; set; }
        
        public string DrawerIcon { get; set; }
        
        /// <summary>
        /// Runs when the entry is tapped; it may be left null, as the booking entry in
        /// NavigationManager is.
        /// </summary>
        public Action ItemClick { get; set; }
        
        /// <summary>
        /// Entries with Enable false are filtered out by NavigationManager before any list is
        /// returned.
        /// </summary>
        public bool Enable { get; set; }
    }

    /// <summary>
    /// Per-page booking navigator: subclasses override the virtual Show* methods and factories to
    /// swap in other views while the base keeps the default flow.
    /// </summary>
    public class NextFragment
    {
        protected IPageViewModel IPageViewModel { get; set; }

        public NextRoute NextRoute { get; protected set; }

        /// <summary>
        /// Calls the virtual SetTaxiRoute, so an override runs before a derived constructor body
        /// and must not depend on fields that body sets.
        /// </summary>
        public NextFragment(IPageViewModel pageViewModel)
        {
            IPageViewModel = pageViewModel;
            SetTaxiRoute(pageViewModel);
        }

        public virtual void SetTaxiRoute(IPageViewModel pageViewModel)
        {
            // Constructing a NextRoute runs InitTripResource, which gives ActiveBooked.Resource a
            // new TripResource.
            NextRoute = new NextRoute(pageViewModel);
        }

        /// <summary>
        /// Replaces the route set at construction; the Show* methods that go through NextRoute use
        /// whichever route is current at call time. Building the new route also runs
        /// InitTripResource or its override.
        /// </summary>
        public void SetDeliveryRoute(IPageViewModel pageViewModel)
        {
            NextRoute = new Branch.Delivery.NextRoutbriraVel(pageViewModel);
        }

        /// <summary>
        /// Picks the booking screen. Example: with IsBookNow off and a param whose state carries
        /// BackFromViewCar, the confirm view is shown through NextRoute instead of the booking
        /// form; any other state shows BookingFragment.
        /// </summary>
        public virtual void ShowBookingFragment(Book.BookingFragmentParam param)
        {
            // A null param is treated as a fresh booking with the Start state.
            if (param == null)
            {
                param = new Book.BookingFragmentParam(Storage.Constant.BookingFragmentByTrip.Start);
            }

            if (ConfigParam.AppStyleConfig.IsBookNow)
            {
                if (RouteUtils.IsDelivery)
                {
                    // Stores ConfirmOrder under the FragmentBookingView key before the
                    // BookingFragment is created; this happens only on the book-now delivery path.
                    Storage.ParameterStore.Set(Storage.Constant.ParameterStoreKey.FragmentBookingView, FragmentMap.ConfirmOrder);
                    IPageViewModel.ShowView(new Book.BookingFragment(param));
                }
                else
                {
                    // Book-now trips that are not delivery skip the booking form and go straight
                    // to the booking-confirm view, which subclasses can change by overriding
                    // ShowBookingConfirmFragment.
                    ShowBookingConfirmFragment(param);
                }
            }
            else
            {
                if (param.State.IsFlag(Storage.Constant.BookingFragmentByTrip.BackFromViewCar))
                {
                    ShowConfirmFragment();
                }
                else
                {
                    IPageViewModel.ShowView(new Book.BookingFragment(param));
                }
            }

        }

        protected virtual void ShowBookingConfirmFragment(Book.BookingFragmentParam param)
        {
            IPageViewModel.ShowView(new BookConfirm.BookingConfirmFragment(param));
        }

        /// <summary>
        /// Returns to the booking flow after a trip: clears booking state, deletes all booked
        /// history, then goes to the dashboard or the booking form.
        /// </summary>
        public virtual void ShowBookingFragmentOfTrip(Storage.Constant.BookingFragmentByTrip type)
        {
            // BackWithDoneStatus uses the finish-booking reset; every other type uses the taxi
            // reset.
            if (type.IsFlag(Storage.Constant.BookingFragmentByTrip.BackWithDoneStatus))
            {
                Storage.SessionStore.ActiveBooked.ResetWhenFinishBooking();
            }
            else
            {
                Storage.SessionStore.ActiveBooked.ResetBookingTaxi();
            }

            Storage.Dao.BookedHistoryDao.DeleteAll();
            // The dashboard is used only when the theme is dashboard and the type carries
            // BackToDashboard; otherwise the type becomes the new booking state, so its flags
            // reach ShowBookingFragment (BackFromViewCar there leads to the confirm view when
            // book-now is off).
            if (AppThemeConfigUtils.IsDashboard && type.IsFlag(Storage.Constant.BookingFragmentByTrip.BackToDashboard))
            {
                BookingUtils.OnBackButtonPressedToDashboard(Storage.SessionStore.ActiveBooked);
            }
            else
            {
                ShowBookingFragment(new Book.BookingFragmentParam(type));
            }

            
        }

        public virtual void ShowConfirmFragment(Confirm.ConfirmFragmentParam param = null)
        {
            NextRoute.ShowConfirmFragment(param);
        }

        /// <summary>
        /// Forwards only param to the single-parameter overload, which shows the confirm view
        /// through NextRoute.
        /// </summary>
        public virtual void ShowConfirmFragment(Book.BookingFragmentParam bookingFragmentParam, Confirm.ConfirmFragmentParam param = null)
        {
            ShowConfirmFragment(param);
        }

        public void ShowViewCarFragment(BookingPageViewModel bookingPageViewModel)
        {
            IPageViewModel.Header.SetHideHeader();
            NextRoute.ShowViewCarFragment();
        }

        /// <summary>
        /// Clears the model's ViewCarTcpProcess before reopening the view-car screen, so the screen
        /// starts without the earlier process on the model.
        /// </summary>
        public void ShowViewCarFragmentByRetry(BookingPageViewModel bookingPageViewModel)
        {
            bookingPageViewModel.ViewCarTcpProcess = null;
            IPageViewModel.Header.SetHideHeader();
            NextRoute.ShowViewCarFragment();
        }

        public void ShowViewCarDriverInfoFragment()
        {
            IPageViewModel.Header.SetHideHeader();
            NextRoute.ShowViewCarDriverInfoFragment();
        }

        /// <summary>
        /// Hides the header first, then picks the partner rating page or the standard one by the
        /// NewRatingPage constant.
        /// </summary>
        public virtual void ShowBookingRating(Rating.RatingParam param)
        {
            IPageViewModel.Header.SetHideHeader();

            if (Resources.Constants.BookingFragmentConstant.NewRatingPage)
            {
                IPageViewModel.ShowView(new PartnerComponents.LsJalvoVan.Rating.RatingFragmentJalvoVan(param));
            }
            else
            {
                IPageViewModel.ShowView(new Rating.RatingFragment(param));
            }
        }

        /// <summary>
        /// Virtual hooks for the company lists: by default the session's companies, or a
        /// one-element list holding the active booking's company (a null company still gives a list
        /// with one null element).
        /// </summary>
        public virtual List<Storage.Bo.Company> CompaniesByActiveRoute()
        {
            return Storage.SessionStore.Current.Companies;
        }

        public virtual List<Storage.Bo.Company> CompaniesByPromotion()
        {
            return new List<Storage.Bo.Company>{Storage.SessionStore.ActiveBooked.Company};
        }

        public virtual ViewCar.TcpProcess.ViewCarTcpProcess CreateViewCarTcpProcess(BookingPageViewModel model)
        {
            return new ViewCar.TcpProcess.ViewCarTcpProcess(model);
        }

        /// <summary>
        /// Null by default, meaning no extra view; overrides supply one.
        /// </summary>
        public virtual View BookingTopRightView => null;
        public virtual View BookingNowButton => null;
        /// <summary>
        /// Builds the booking button, rectangular when the session option says so; both variants
        /// bind Text and Command by property name against the view model set as BindingContext.
        /// </summary>
        public virtual View CreateBookingButtonView(LabelLabelViewModel<string, string, View> viewModel)
        {
            View root;
            if (Storage.SessionStore.Option.IsBookingRectangle)
            {
                root = new Book.BookingButtonRectangle
                {
                    BindingContext = viewModel
                };
                
                root.SetBinding(Book.BookingButtonRectangle.TextProperty, nameof(viewModel.Text));
                root.SetBinding(Book.BookingButtonRectangle.CommandProperty, nameof(viewModel.Command));
            }
            else
            {
                root = new Book.BookingButtonView
                {
                    BindingContext = viewModel
                };
                
                root.SetBinding(Book.BookingButtonView.TextProperty, nameof(viewModel.Text));
                root.SetBinding(Book.BookingButtonView.CommandProperty, nameof(viewModel.Command));
            }

            return root;
        }

        /// <summary>
        /// Read from the confirm config on each access, not cached.
        /// </summary>
        public bool IsUseWallet => ConfigParam.GetConfirmConfig().IsWallet;
        public bool IsCheckOffTime => ConfigParam.GetConfirmConfig().IsCheckOffTime;
        
        /// <summary>
        /// Always returns true, and param must be non-null. Other user, promotion and comment are
        /// cleared on every path; going back to the dashboard also clears both destination
        /// addresses and pops the page, while the other path clears the vehicle price and reopens
        /// the booking form with BackFormConfirm.
        /// </summary>
        public virtual bool OnBackPressedConfirmFragment(Storage.ActiveBookedStore activeBooked, Confirm.ConfirmFragmentParam param)
        {
            activeBooked.ResetOtherUser();
            activeBooked.ResetPromotion();
            activeBooked.ResetComment();
            if (param.BackToDashboard)
            {
                activeBooked.ResetDstAddress();
                activeBooked.ResetDstAddress2();
                PageMap.Back();
            }
            else
            {
                activeBooked.ResetVehiclePrice();
                ShowBookingFragment(new Book.BookingFragmentParam(Storage.Constant.BookingFragmentByTrip.BackFormConfirm));
            }
            return true;
        }
    }
    
    /// <summary>
    /// Default route for confirm and view-car screens; subclasses override the virtual factories to
    /// show other views.
    /// </summary>
    public class NextRoute
    {
        protected IPageViewModel IPageViewModel { get; }

        /// <summary>
        /// Calls the virtual InitTripResource, so an override runs before a derived constructor
        /// body.
        /// </summary>
        public NextRoute(IPageViewModel pageViewModel)
        {
            IPageViewModel = pageViewModel;
            InitTripResource();
        }

        protected virtual void InitTripResource()
        {
            Storage.SessionStore.ActiveBooked.Resource = new TripResource();
        }

        public virtual void ShowConfirmFragment(Confirm.ConfirmFragmentParam param)
        {
            IPageViewModel.ShowView(GetConfirmFragment(param));
        }

        /// <summary>
        /// Override this to change the confirm view while keeping ShowConfirmFragment's push
        /// through the page view model.
        /// </summary>
        protected virtual MainGrid GetConfirmFragment(Confirm.ConfirmFragmentParam param)
        {
            return new Confirm.ConfirmFragment(param);
        }

        public virtual void ShowViewCarFragment()
        {
            IPageViewModel.ShowView(new ViewCar.WaitDriverFragment());
        }

        public virtual void ShowViewCarDriverInfoFragment()
        {
            IPageViewModel.ShowView(new ViewCar.DriverInfoFragment());
        }
    }

    public static class OtherBookingUtils
    {
        /// <summary>
        /// Read on each access, so it reflects the session's current booking store.
        /// </summary>
        static Storage.ActiveBookedStore ActiveBooked => Storage.SessionStore.ActiveBooked;

        /// <summary>
        /// Returns false only when the route code doesn't match; every path inside the match
        /// returns true. On a match the config is fetched with waiting on: if booking for others is
        /// off, the other user is cleared and a toast shown; a saved other user with IsPhone is
        /// passed straight to action; otherwise the book-for-other page opens.
        /// </summary>
        public static async Task<bool> TapOtherBookRoute(RoutesModel routesModel, Action<Storage.Bo.User> action)
        {
            if (routesModel.Model.RouteCode == "TUYENDATHO")
            {
                var response = await GetUserBookForOtherConfig(true);
                if (!response.IsBookForOtherEnable)
                {
                    ActiveBooked.ResetOtherUser();
                    Shared.Core.Dialog.Toast.Show(Shared.Core.Resources.Strings.AccountDoesNotAllowBookForOther, Shared.Core.Constant.ToastDuration.SHORT);

                    return true;
                }
                if (ActiveBooked.OtherUser != null && ActiveBooked.OtherUser.IsPhone())
                {
                    action?.Invoke(ActiveBooked.OtherUser);
                    return true;
                }
                    
                // Accept stores the model, pops the page and then calls action; cancel only clears
                // the other user.
                PageMap.Next(new Confirm.BookOtherUser.BookForOtherPage(new Confirm.BookOtherUser.BookForOtherParam()
                {
                    Model = ActiveBooked.OtherUser,
                    IsEditable = response.IsBookForOtherEditable,
                    CancelAction = () => { ActiveBooked.ResetOtherUser(); },
                    AcceptAction = (model) =>
                    {
                        ActiveBooked.OtherUser = model;
                        PageMap.Back();
                        action?.Invoke(ActiveBooked.OtherUser);
                    },
                }));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Never returns null: a null response or null Data yields a new default response, so
        /// callers can read its flags directly.
        /// </summary>
        public static async Task<Connect.Controller.GetUserBookForOtherResponse> GetUserBookForOtherConfig(bool isWaiting = false)
        {
            var response = await new Connect.Controller.GetUserBookForOtherConfigController().IsWaiting(isWaiting).Post(new Connect.Controller.GetUserBookForOtherRequest
            {
                Phonenumber = Storage.SessionStore.User.Phone
            });

            return response?.Data ?? new Connect.Controller.GetUserBookForOtherResponse();
        }
    }

    public class RouteUtils
    {
        /// <summary>
        /// With no active route both checks return false, because the null-conditional chain yields
        /// null and a null compared with the enum value is false.
        /// </summary>
        static Storage.Bo.Route Route => Storage.SessionStore.ActiveBooked.Route;
        public static bool IsActiveMotorBike
        {
            get { return Route?.RouteOption.RouteActionType == RouteActionType.MotorBike; }
        }

        public static bool IsDelivery
        {
            get { return Route?.RouteOption.RouteActionType == RouteActionType.Delivery; }  
        }
    }
}
