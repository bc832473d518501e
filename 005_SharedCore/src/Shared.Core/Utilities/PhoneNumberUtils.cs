/*
 * Validates phone numbers and emails. Phone input is trimmed and stripped of spaces, hyphens, dots
 * and parentheses, then matched against a Vietnamese mobile pattern and a general 9–15 digit
 * pattern. The callback overloads report only failures and return whether the value passed.
 */
using System;
using System.Text.RegularExpressions;

namespace Shared.Core.Utilities
{
    public enum PhoneNumberError
    {
        None,
        EMPTY,
        NOT_MATCHED,
        /// <summary>
        /// Aliases share values: InvalidFormat and InvalidLength both equal NOT_MATCHED, so they
        /// can't be told apart and can't appear as separate switch cases.
        /// </summary>
        VALID = None,
        InvalidFormat = NOT_MATCHED,
        InvalidLength = NOT_MATCHED
    }

    public enum EmailError
    {
        None,
        EMPTY,
        NOT_MATCHED
    }

    public static class PhoneNumberUtils
    {
        private static readonly Regex VnPhone = new Regex(@"^(\+?84|0)(3|5|7|8|9)\d{8}$");
        private static readonly Regex Phone = new Regex(@"^\+?\d{9,15}$");

        /// <summary>A Vietnamese mobile number: 0 or +84, a mobile prefix, eight more digits.</summary>
        public static bool IsVnPhoneNumber(string phoneNumber)
        {
            return !string.IsNullOrWhiteSpace(phoneNumber) && VnPhone.IsMatch(Clean(phoneNumber));
        }

        public static PhoneNumberError IsValid(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                return PhoneNumberError.EMPTY;
            }
            var clean = Clean(phoneNumber);
            // Either pattern is enough. "0212345678" fails VnPhone because 2 is not a mobile
            // prefix, but passes Phone as ten digits. "090 123-4567" cleans to "0901234567" and
            // passes VnPhone.
            return VnPhone.IsMatch(clean) || Phone.IsMatch(clean) ? PhoneNumberError.None : PhoneNumberError.NOT_MATCHED;
        }

        public static bool IsValid(string phoneNumber, Action<PhoneNumberError> onError)
        {
            var error = IsValid(phoneNumber);
            if (error != PhoneNumberError.None)
            {
                onError?.Invoke(error);
            }
            return error == PhoneNumberError.None;
        }

        private static string Clean(string phoneNumber) => Regex.Replace(phoneNumber.Trim(), @"[\s\-\.\(\)]", "");
    }

    public static class EmailUtils
    {
        private static readonly Regex Email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsEmail(string email) => !string.IsNullOrWhiteSpace(email) && Email.IsMatch(email.Trim());

        /// <summary>An empty address passes unless it is required.</summary>
        public static bool IsValid(string email, bool isRequired, Action<EmailError> onError)
        {
            var error = string.IsNullOrWhiteSpace(email)
                ? isRequired ? EmailError.EMPTY : EmailError.None
                : IsEmail(email) ? EmailError.None : EmailError.NOT_MATCHED;
            if (error != EmailError.None)
            {
                onError?.Invoke(error);
            }
            return error == EmailError.None;
        }
    }
}
