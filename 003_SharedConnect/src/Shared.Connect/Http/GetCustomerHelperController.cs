/*
 * Calls "GetCustomerHelper" with an empty request, since GetCustomerHelperRequest has no fields,
 * and reads the helper list into GetCustomerHelperResponse.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    //Description: Lấy hướng dẫn từ config
    public class GetCustomerHelperController : HttpAction<GetCustomerHelperRequest, GetCustomerHelperResponse>
    {
        public override string GetMethodName()
        {
            return "GetCustomerHelper";
        }
    }

    public class GetCustomerHelperRequest
    {
    }
}
