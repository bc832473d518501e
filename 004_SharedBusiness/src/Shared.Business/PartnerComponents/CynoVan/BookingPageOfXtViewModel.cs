/*
 * Booking page view model for this partner with two additions to the base behaviour. A
 * "BookAgainByHistory" message from any ScheduleOrder opens the booking fragment in
 * book-again-from-history mode. Popup news is checked each time the booking fragment is shown.
 */
using System;
using Shared.Business.Components;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CynoVan
{
    public class BookingPageOfXtViewModel : BookingPageViewModel
    {
        public BookingPageOfXtViewModel()
        {
            
            // Passing null as the source means messages from every ScheduleOrder sender are
            // handled, not just one instance.
            MessagingCenter.Subscribe<ScheduleOrder>(this, "BookAgainByHistory", (sender) =>
            {
                NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.BookAgainFromHistory));
            }, null);
        }

        protected override void ShowBookingFragment()
        {
            base.ShowBookingFragment();

            // Runs after the base call, so the news check follows the fragment being shown.
            CheckPopupNews();
        }
    }
}
