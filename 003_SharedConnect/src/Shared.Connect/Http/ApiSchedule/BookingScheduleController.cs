/*
 * Pairs BookingScheduleRequest with BookingScheduleResponse under HttpAction and gives
 * "BookingSchedule" as the method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.ApiSchedule
{
    public class BookingScheduleController : HttpAction<BookingScheduleRequest, BookingScheduleResponse>
    {
        public override string GetMethodName()
        {
            return "BookingSchedule";
        }
    }
}
