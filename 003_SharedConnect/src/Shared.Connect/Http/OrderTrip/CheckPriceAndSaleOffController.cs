/*
 * Pairs CheckPriceAndSaleOffCodeRequest with CheckPriceAndSaleOffCodeResponse in an HttpAction
 * whose method name is the fixed string CheckPriceAndSaleOffCode.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http.OrderTrip
{
    public class CheckPriceAndSaleOffCodeController : HttpAction<CheckPriceAndSaleOffCodeRequest, CheckPriceAndSaleOffCodeResponse>
    {
        public override string GetMethodName()
        {
            return "CheckPriceAndSaleOffCode";
        }
    }
}
