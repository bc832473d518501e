/*
 * Account action pairing RegisterRequest with RegisterResponse under the method name Register.
 */
namespace Shared.Connect.Http.Account
{
    public class RegisterController : Core.HttpAction<RegisterRequest, RegisterResponse>
    {
        public override string GetMethodName()
        {
            return "Register";
        }
    }
}
