/*
 * Extension method that renders a date of birth as two-digit day, two-digit month and four-digit
 * year, so 5 March 1990 becomes 05/03/1990.
 */
using System;

namespace Shared.Business.Components.Register
{
    public static class DateOfBirthUtils
    {
        private const string DateOfBirthFormat = "dd/MM/yyyy";
        
        public static string FormatBirth(this DateTime dateOfBirth)
        {
            return dateOfBirth.ToString(DateOfBirthFormat);
        }
    }
}
