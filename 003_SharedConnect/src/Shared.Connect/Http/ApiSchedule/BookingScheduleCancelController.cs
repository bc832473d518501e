/*
 * Pairs BookingScheduleCancelRequest with BookingScheduleCancelResponse under HttpAction and gives
 * "BookingScheduleCancel" as the method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.ApiSchedule
{
    public class BookingScheduleCancelController : HttpAction<BookingScheduleCancelRequest, BookingScheduleCancelResponse>
    {
        public override string GetMethodName()
        {
            return "BookingScheduleCancel";
        }
    }
}
