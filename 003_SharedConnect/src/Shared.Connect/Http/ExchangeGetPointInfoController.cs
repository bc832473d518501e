/*
 * Binds GetExchangePointInfoRequest to GetExchangePointInfoResponse through HttpAction under the
 * method name ExchangeGetPointInfo.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{

    public class ExchangeGetPointInfoController : HttpAction<GetExchangePointInfoRequest,GetExchangePointInfoResponse>
    {
        public override string GetMethodName()
        {
            return "ExchangeGetPointInfo";
        }
    }
}
