/*
 * Account action pairing SignInRequest with SignInResponse under the method name CustLogin.
 */
namespace Shared.Connect.Http.Account
{
    public class CustLoginController : Core.HttpAction<SignInRequest, SignInResponse>
    {
        public override string GetMethodName()
        {
            return "CustLogin";
        }
    }
}
