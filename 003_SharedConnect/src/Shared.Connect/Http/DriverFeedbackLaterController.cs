/*
 * Binds BookingFeedbackRequestLater to BookingFeedbackResponseLater through HttpAction under the
 * method name DriverFeedbackLater.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class DriverFeedbackLaterController : HttpAction<BookingFeedbackRequestLater, BookingFeedbackResponseLater>
    {
        public override string GetMethodName()
        {
            return "DriverFeedbackLater";
        }
    }
}
