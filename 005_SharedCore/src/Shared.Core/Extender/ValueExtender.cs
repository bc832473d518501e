/*
 * Value helpers for rounding, reading typed numbers, shaping text and casting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Shared.Core.Extender
{
    public static class ValueExtender
    {
        public static float Float5Dot(this float value)
        {
            return (float)Math.Round(value, 5);
        }

        /// <summary>The number typed in an entry ("1,5" or "1.5"); 0 when it is not one.</summary>
        public static double Parse(this string text)
        {
            // The comma becomes a dot before invariant parsing, so "1,5" gives 1.5, but "1,000.5"
            // becomes "1.000.5" and gives 0; null also gives 0.
            return double.TryParse(text?.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        public static string CapitalizeFirstChar(this string text)
        {
            // char.ToUpper follows the current culture.
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);
        }

        public static string RemoveLetter(this string text)
        {
            // Keeps digits, spaces and punctuation: "AB-12" gives "-12".
            return text == null ? null : new string(text.Where(c => !char.IsLetter(c)).ToArray());
        }

        public static T As<T>(this object value)
        {
            return value.CastObject<T>();
        }

        public static TAttribute GetEnumAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            // Null for a null value, an undefined value or a field without the attribute.
            return value?.GetType().GetField(value.ToString())?.GetCustomAttribute<TAttribute>();
        }
    }
}
