/*
 * Binds BookingFeedbackRequest to BookingFeedbackResponse through HttpAction under the method name
 * DriverFeedback.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class DriverFeedbackController : HttpAction<BookingFeedbackRequest, BookingFeedbackResponse>
    {
        public override string GetMethodName()
        {
            return "DriverFeedback";
        }
    }
}
