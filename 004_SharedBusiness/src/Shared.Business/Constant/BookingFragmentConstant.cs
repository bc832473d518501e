/*
 * Holds two plain settable flags with no JSON mapping, both false until assigned.
 */
namespace Shared.Business.Constant
{
    public class BookingFragmentConstant
    {
        public bool IsFastBookingAlertTimer { get; set; }

        public bool NewRatingPage { get; set; }
    }
}
