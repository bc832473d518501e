/*
 * Account action pairing ValidateRequest with ValidateResponse under the method name Validate.
 */
namespace Shared.Connect.Http.Account
{
    public class ValidateController : Core.HttpAction<ValidateRequest, ValidateResponse>
    {
        public override string GetMethodName()
        {
            return "Validate";
        }
    }
}
