using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CalcPriceNewV3Controller : HttpAction<CalcPriceRequest, AppFeedbackResponse>
    {
        public override string GetMethodName()
        {
            return "CalcPriceNewV3";
        }
    }
}
