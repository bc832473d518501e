/*
 * Reuses the GetConfigParam request and response types, with AppCryptController as the base
 * instead of BaseController.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.ApiConfig
{
    public class GetConfigParamV2Controller : AppCryptController<GetConfigParamRequest, GetConfigParamResponse>
    {

    }
}
