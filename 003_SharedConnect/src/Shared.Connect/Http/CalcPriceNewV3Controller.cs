/*
 * Binds CalcPriceRequest to CalcPriceResponse through HttpAction under the method name
 * CalcPriceNewV3.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CalcPriceNewV3Controller : HttpAction<CalcPriceRequest, CalcPriceResponse>
    {
        public override string GetMethodName()
        {
            return "CalcPriceNewV3";
        }
    }
}
