/*
 * Pairs CancelScheduleRequestModel with CancelScheduleReponseModel under HttpAction and gives
 * "CancelScheduleBooking" as the method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.ApiSchedule
{
    public class
        CancelScheduleBookingController : HttpAction<CancelScheduleRequestModel, CancelScheduleReponseModel>
    {
        public override string GetMethodName()
        {
            return "CancelScheduleBooking";
        }
    }
}
