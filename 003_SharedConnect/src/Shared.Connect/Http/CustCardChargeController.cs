/*
 * Binds CustCardChargeRequest to CustCardChargeResponse through HttpAction under the method name
 * CustCardCharge.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CustCardChargeController : HttpAction<CustCardChargeRequest, CustCardChargeResponse>
    {
        public override string GetMethodName()
        {
            return "CustCardCharge";
        }
    }
}
