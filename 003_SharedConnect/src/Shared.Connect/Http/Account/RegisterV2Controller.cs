/*
 * Account action pairing RegisterRequestV2 with the shared RegisterResponse under the method name
 * RegisterV2.
 */
namespace Shared.Connect.Http.Account
{
    public class RegisterV2Controller : Core.HttpAction<RegisterRequestV2, RegisterResponse>
    {
        public override string GetMethodName()
        {
            return "RegisterV2";
        }
    }
}
