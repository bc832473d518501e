/*
 * Binds the reference-code CRUD request to its response through BaseController.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.ReferenceCode
{
    public class CrudRefCodeController : BaseController<CrudRefCodeRequest, CrudRefCodeResponse>
    {
    }
}
