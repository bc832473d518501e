/*
 * Declares V2 types that add nothing to GetAllFavAddressRequest and GetAllFavAddressResponse,
 * giving BaseController distinct type arguments while keeping the same fields.
 */
using Shared.Connect.ApiCore;
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http;

namespace Shared.Connect.Http

{
    public class GetAllFavAddressV2Controller : BaseController<GetAllFavAddressV2Request, GetAllFavAddressV2Response>
    {
    }
    public class GetAllFavAddressV2Request:GetAllFavAddressRequest
    {
        
    }


    public class GetAllFavAddressV2Response:GetAllFavAddressResponse
    {
        
    }
}
