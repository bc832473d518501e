/*
 * Lists the outcomes of checking a register code; each of the two static holders defines Success
 * as the None member, not as RegisterCodeFormatState.Success.
 */
namespace Shared.Business.Components.Register
{
    public enum RegisterCodeFormatState
    {
        None,
        NoEnvCode,
        NoKeyRegister,
        WrongEnvCode,
        Success,
        SameEnvCode,
    }

    public static class RegisterPhoneNumberFormatState
    {
        public const RegisterCodeFormatState Success = RegisterCodeFormatState.None;
    }

    public static class RegisterCodeState
    {
        public const RegisterCodeFormatState Success = RegisterCodeFormatState.None;
    }
}
