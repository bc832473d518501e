/*
 * Binds CustGetCardDetailRequest to CustGetCardDetailResponse through HttpAction under the method
 * name CustGetCardDetail.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CustGetCardDetailController : HttpAction<CustGetCardDetailRequest, CustGetCardDetailResponse>
    {
        public override string GetMethodName()
        {
            return "CustGetCardDetail";
        }
    }
}
