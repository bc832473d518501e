/*
 * Binds the reference-code status lookup to its request and response.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class GetRefCodeStatusController : BaseController<GetRefCodeStatusRequest, GetRefCodeStatusResponse>
    {
    }
}
