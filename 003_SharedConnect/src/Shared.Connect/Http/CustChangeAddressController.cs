/*
 * Binds CustChangeAddressRequest to CustChangeAddressResponse through HttpAction under the method
 * name CustChangeAddress.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class CustChangeAddressController : HttpAction<CustChangeAddressRequest, CustChangeAddressResponse>
    {
        public override string GetMethodName()
        {
            return "CustChangeAddress";
        }
    }
}
