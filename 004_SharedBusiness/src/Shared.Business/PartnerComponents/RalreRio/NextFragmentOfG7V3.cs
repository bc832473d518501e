/*
 * Decides which view the G7 booking screen shows by calling ShowView on the page view model it was
 * built with, and sets the header to match. ShowBookingFragment is the router: it chooses between
 * the booking form and the confirm view from the trip state flags and the shared
 * SessionStore.ActiveBooked store. ShowBookingFragmentOfTrip and OnBackPressedConfirmFragment
 * first clear parts of that store and then route through it, so the resets must run before the
 * routing that reads the store.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Config;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Core.Binary;

namespace Shared.Business.PartnerComponents.RalreRio
{
    public class NextFragmentOfG7V3 : NextFragment
    {
        public NextFragmentOfG7V3(IPageViewModel pageViewModel) : base(pageViewModel)
        {
        }

        protected override void ShowBookingConfirmFragment(BookingFragmentParam param)
        {
            // The header icon is hidden on the booking form and shown again on the confirm view.
            IPageViewModel.Header.IsVisibleIcon = false;
            if (AppThemeConfigUtils.IsNewUi)
            {
                IPageViewModel.ShowView(new BookingFragmentG7V4(param));
            }
            else
            {
                IPageViewModel.ShowView(new BookingFragmentG7V3(param));
            }
        }

        public override void ShowConfirmFragment(Components.Home.Confirm.ConfirmFragmentParam param = null)
        {
            IPageViewModel.Header.IsVisibleIcon = true;
            IPageViewModel.ShowView(new ConfirmFragmentG7V3(param));
        }

        public override void ShowBookingRating(RatingParam param)
        {
            IPageViewModel.Header.SetHideHeader();
            // A rating page type of G7V2 selects the V5 grid, and every other type uses
            // RatingMainGridG7.
            if (Config.ConfigParam.GetRatingConfig().PageType == RatingPageType.G7V2)
            {
                IPageViewModel.ShowView(new RatingMainGridG7V5(param));
            }
            else
            {
                IPageViewModel.ShowView(new RatingMainGridG7(param));
            }
        }

        public override void ShowConfirmFragment(BookingFragmentParam bookingFragmentParam,
            Components.Home.Confirm.ConfirmFragmentParam param = null)
        {
            // A confirm parameter means the confirm view is wanted. Without one, the booking form
            // is shown with the booking parameter.
            if (param != null)
            {
                ShowConfirmFragment(param);
            }
            else
            {
                ShowBookingConfirmFragment(bookingFragmentParam);
            }
        }

        public override bool OnBackPressedConfirmFragment(ActiveBookedStore activeBooked,
            Components.Home.Confirm.ConfirmFragmentParam param)
        {
            // Clears the other-user, comment, both destination, vehicle price and promotion values
            // from the active booking. It then routes through ShowBookingFragment with the
            // BackFormConfirm state.
            activeBooked.ResetOtherUser();
            activeBooked.ResetComment();
            activeBooked.ResetDstAddress();
            activeBooked.ResetDstAddress2();
            activeBooked.ResetVehiclePrice();
            activeBooked.ResetPromotion();
            ShowBookingFragment(new BookingFragmentParam(
                BookingFragmentByTrip.BackFormConfirm));
            return true;
        }

        public override void ShowBookingFragment(BookingFragmentParam param)
        {
            // This is an exact equality test, so a state that combines this value with other flags
            // falls through to the flag tests below.
            if (param.State == BookingFragmentByTrip.BookAgainFromHistory)
            {
                ShowConfirmFragment();
            }
            else if (BitUtils.IsFlag(param.State, 
                Storage.Constant.BookingFragmentByTrip.BackFromViewCar))
            {
                // When coming back from the vehicle view, an urgent trip returns to the booking
                // form and any other trip type goes to the confirm view.
                if (SessionStore.ActiveBooked.BookTripType == BookTripType.Urgent)
                {
                    ShowBookingConfirmFragment(param);
                }
                else
                {
                    ShowConfirmFragment();
                }
            }
            else if (SessionStore.ActiveBooked.IsValidDstAddress())
            {
                // With no special state, a valid destination that is already set skips the form
                // and goes straight to confirm; otherwise the form is shown.
                ShowConfirmFragment();
            }
            else
            {
                ShowBookingConfirmFragment(param);
            }
        }

        public override void ShowBookingFragmentOfTrip(Storage.Constant.BookingFragmentByTrip type)
        {
            if (BitUtils.IsFlag(type, 
                Storage.Constant.BookingFragmentByTrip.BackWithDoneStatus))
            {
                SessionStore.ActiveBooked.ResetWhenFinishBooking();
            }
            else if (SessionStore.ActiveBooked.BookTripType == BookTripType.Urgent)
            {
                SessionStore.ActiveBooked.ResetBookingTaxi();
                // The type is written back after the reset so an urgent trip keeps its Urgent type
                // for the next booking.
                SessionStore.ActiveBooked.BookTripType = BookTripType.Urgent;
            }
            else
            {
                SessionStore.ActiveBooked.ResetBookingTaxi();
            }
            // Runs on every path, after whichever reset was chosen.
            BookedHistoryDao.DeleteAll();
            // The dashboard return needs both the dashboard theme and the BackToDashboard flag.
            // Otherwise the booking screen is routed again with the same state value.
            if (AppThemeConfigUtils.IsDashboard && BitUtils.IsFlag(type,
                Storage.Constant.BookingFragmentByTrip.BackToDashboard))
            {
                BookingUtils.OnBackButtonPressedToDashboard
                (
                    SessionStore.ActiveBooked
                );
            }
            else
            {
                ShowBookingFragment

                (
                    new BookingFragmentParam(type)
                );
            }
        }

        public override Xamarin.Forms.View BookingNowButton
        {
            get
            {
                // Each read of this property builds a new button instance.
                return new BookingNowButtonG7();
            }
        }
    }
}
