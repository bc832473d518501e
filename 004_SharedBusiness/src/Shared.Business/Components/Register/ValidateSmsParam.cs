/*
 * Settings for SMS code checks: a sign-in flag and the code length, default 4.
 */
namespace Shared.Business.Components.Register
{
    public class ValidateSmsParam
    {
        public bool FromSignIn { get; set; }

        public int SmsLength { get; set; } = 4;
    }
}
