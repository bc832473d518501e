/*
 * Binds the accept-or-deny reference-code update to its request and response.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class UpdateRefCodeController : BaseController<UpdateRefCodeRequest, UpdateRefCodeResponse>
    {
    }
}
