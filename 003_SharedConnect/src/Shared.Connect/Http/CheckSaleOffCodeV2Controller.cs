/*
 * Binds CheckSaleOffCodeRequest to CheckSaleOffCodeReponse through HttpAction under the method
 * name CheckSaleOffCodeV2.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CheckSaleOffCodeV2Controller : HttpAction<CheckSaleOffCodeRequest, CheckSaleOffCodeReponse>
    {
        public override string GetMethodName()
        {
            return "CheckSaleOffCodeV2";
        }
    }
}
