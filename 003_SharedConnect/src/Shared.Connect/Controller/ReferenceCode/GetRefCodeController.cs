/*
 * Lists reference codes for a plain AppRequest, returning GetRefCodeResponse through
 * BaseController.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Model;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class GetRefCodeController : BaseController<AppRequest, GetRefCodeResponse>
    {
    }
}
