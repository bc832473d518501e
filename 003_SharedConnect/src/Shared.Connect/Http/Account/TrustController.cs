/*
 * Account action pairing UpdateAccRequest with UpdateAccResponse under the method name Trusted2.
 */
namespace Shared.Connect.Http.Account
{
    public class TrustController : Core.HttpAction<UpdateAccRequest, UpdateAccResponse>
    {
        public override string GetMethodName()
        {
            return "Trusted2";
        }
    }
}
