/*
 * Splits a registration code of the form key.env or key,env into a key and a one-character
 * environment number from 0 to 3. RegisterCodeFormatState reports whether parsing succeeded or why
 * it did not. A code with no separator after its first character is returned whole with State
 * None, and so is the code whenever parsing throws.
 */
using System;
using Shared.Connect.Constant;
using Shared.Core.Extender;

namespace Shared.Business.Components.Register
{
    public static class RegisterCodeUtils
    {
        private const int KeyTestLength = 1;


        /// <summary>
        /// True only when a '.' or ',' appears after the first character: "abc.2" passes, while
        /// ".2" and "abc" do not.
        /// </summary>
        private static bool IsEnvType(string registerCode)
        {
            if (string.IsNullOrEmpty(registerCode))
            {
                return false;
            }

            var firstNoneCharIndex = registerCode.IndexOfAny(new[] {'.', ','});
            return firstNoneCharIndex > 0;
        }

        public static RegisterCodeFormat Parse(string registerCode)
        {
            try
            {
                if (!IsEnvType(registerCode)) return new RegisterCodeFormat
                {
                    State = RegisterCodeFormatState.None,
                    KeyRegister = registerCode
                };
                // Splits on either separator; parts past the second are ignored, so "a.1.x" parses
                // like "a.1".
                string[] strCodes = registerCode.Split('.', ',');
                string keyCode = strCodes[0];
                string envCode = strCodes[1];
                if (strCodes.Length <= 1) return new RegisterCodeFormat
                {
                    State = RegisterCodeFormatState.NoEnvCode,
                    KeyRegister = keyCode
                };
                // Reached for a whitespace-only key such as " .2", since IsEnvType already rejects
                // a code that starts with a separator.
                if (string.IsNullOrWhiteSpace(keyCode))
                {
                    return new RegisterCodeFormat
                    {
                        State = RegisterCodeFormatState.NoKeyRegister,
                        KeyRegister = keyCode,
                    };
                }

                // The env part must be exactly one character, so "abc.12" is rejected here.
                if (envCode.Length != KeyTestLength) return new RegisterCodeFormat
                {
                    State = RegisterCodeFormatState.WrongEnvCode,
                    KeyRegister = keyCode
                };
                int iEnvCode = envCode.ParseInt();
                // Example: "abc.2" gives key "abc", EnvType 2 and EnvKey "2"; a parsed value above
                // 3 or below 0 is rejected.
                if (iEnvCode > 3 || iEnvCode < 0)
                {
                    return new RegisterCodeFormat
                    {
                        State = RegisterCodeFormatState.WrongEnvCode,
                        KeyRegister = keyCode
                    };
                }
                return new RegisterCodeFormat
                {
                    State = RegisterCodeFormatState.Success,
                    EnvType = (ConnectionEnvType) iEnvCode,
                    KeyRegister = keyCode,
                    EnvKey = strCodes[1]
                };
            }
            catch (Exception)
            {
                // ignored
            }

            return new RegisterCodeFormat()
            {
                State = RegisterCodeFormatState.None,
                KeyRegister = registerCode
            };
        }
    }

    public class RegisterCodeFormat
    {
        public string KeyRegister { get; set; }

        public ConnectionEnvType EnvType { get; set; }

        public string EnvKey { get; set; }

        public RegisterCodeFormatState State { get; set; }
    }
}
