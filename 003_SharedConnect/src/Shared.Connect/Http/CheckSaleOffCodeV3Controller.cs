/*
 * Uses the same request type as the V2 controller but returns CheckSaleOffCodeResponseV3, under
 * the method name CheckSaleOffCodeV3.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CheckSaleOffCodeV3Controller : HttpAction<CheckSaleOffCodeRequest, CheckSaleOffCodeResponseV3>
    {
        public override string GetMethodName()
        {
            return "CheckSaleOffCodeV3";
        }
    }
}
