/*
 * String helpers that fall back to the input or a neutral value instead of throwing: safe
 * formatting, a JSON shape check, integer and boolean parsing, whitespace splitting, masking, an
 * http(s) prefix test and replacing the first match.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Shared.Core.Extender
{
    public static class StringExtender
    {
        /// <summary>
        /// One shared instance, so the pattern is parsed only once.
        /// </summary>
        private static readonly Regex Whitespace = new Regex(@"\s+");

        public static string Formats(this string format, params object[] args)
        {
            if (string.IsNullOrEmpty(format))
            {
                return format;
            }

            try
            {
                // A placeholder with no matching argument, such as "{1}" given one argument,
                // returns the format text unchanged.
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format;
            }
        }

        public static bool IsJson(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            text = text.Trim();
            // A cheap bracket check lets plain text skip the parse and its exception.
            if (!(text.StartsWith("{") && text.EndsWith("}")) && !(text.StartsWith("[") && text.EndsWith("]")))
            {
                return false;
            }

            try
            {
                JToken.Parse(text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int ParseInt(this string value)
        {
            // Invariant integer parsing: null, "1,000" and out-of-range numbers all give 0, while
            // surrounding spaces and a sign are accepted.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;
        }

        public static bool ParseBool(this string value)
        {
            // "true" and "False" parse in any letter case; anything else is read as an integer, so
            // "2" is true and both "0" and "yes" are false.
            if (bool.TryParse(value, out var result))
            {
                return result;
            }

            return ParseInt(value) != 0;
        }

        public static string[] SplitOnWhitespace(this string value)
        {
            // Trimming first avoids empty edge entries: "  a  b " gives ["a", "b"].
            return string.IsNullOrWhiteSpace(value) ? new string[0] : Whitespace.Split(value.Trim());
        }

        /// <summary>Hides count characters from start with the mask character.</summary>
        public static string CreateWaterMark(this string value, int start, int count, char mask = '*')
        {
            if (string.IsNullOrEmpty(value) || start < 0 || start >= value.Length || count <= 0)
            {
                return value;
            }

            // Clamps to the end of the string: "123456" with start 2 and count 10 masks 4
            // characters, giving "12****".
            count = Math.Min(count, value.Length - start);
            return value.Substring(0, start) + new string(mask, count) + value.Substring(start + count);
        }

        public static bool IsHttp(this string url)
        {
            return !string.IsNullOrWhiteSpace(url) && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }

        public static string ReplaceFirst(this string text, string search, string replace)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(search))
            {
                return text;
            }

            var pos = text.IndexOf(search, StringComparison.Ordinal);
            // Ordinal match; a null replacement is joined as empty text.
            return pos < 0 ? text : text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
    }
}
