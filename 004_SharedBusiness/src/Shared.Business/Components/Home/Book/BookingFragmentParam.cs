/*
 * Keeps the active booking's trip state in SessionStore; the constructor writes it, and State
 * reads it back on each access, so changes made elsewhere show through.
 */
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;

namespace Shared.Business.Components.Home.Book
{
    public class BookingFragmentParam
    {
        public BookingFragmentByTrip State => SessionStore.ActiveBooked.BookingFragmentByTrip;
        public BookingFragmentParam(BookingFragmentByTrip state = BookingFragmentByTrip.Start)
        {
            SessionStore.ActiveBooked.BookingFragmentByTrip = state;
        }
    }
}
