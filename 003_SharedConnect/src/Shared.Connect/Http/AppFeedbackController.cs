/*
 * Binds the AppFeedback method name to its feedback request and response types.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class AppFeedbackController : HttpAction<AppFeedbackRequest, AppFeedbackResponse>
    {
        public override string GetMethodName() => "AppFeedback";
    }

}
