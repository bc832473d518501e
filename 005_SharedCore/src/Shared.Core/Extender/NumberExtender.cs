/*
 * Numeric and enum helpers: narrowing casts, rounding, seconds-to-milliseconds conversion,
 * distance text, comparison, the largest enum value and Description lookup.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Shared.Core.Extender
{
    public static class DoubleExtender
    {
        public static float Float(this double value)
        {
            return (float)value;
        }

        public static float Float5Dot(this double value)
        {
            // Rounds in double before narrowing, so the float can still show stray digits beyond
            // the fifth place.
            return (float)Math.Round(value, 5);
        }

        /// <summary>Seconds to milliseconds.</summary>
        public static int Second(this float seconds)
        {
            // Truncates toward zero: 1.9999f becomes 1999.
            return (int)(seconds * 1000);
        }

        public static int Second(this int seconds)
        {
            return seconds * 1000;
        }

        public static string FormatDistanceV2(this double km)
        {
            // 12.345 gives "12.3", 3.456 gives "3.46", and 2.0 gives "2"; the invariant culture
            // always uses a dot.
            return km.ToString(km >= 10 ? "0.#" : "0.##", CultureInfo.InvariantCulture);
        }

        public static int Increase(this int first, int second)
        {
            // Returns CompareTo's sign (negative, zero or positive), so it can serve as a
            // comparison.
            return first.CompareTo(second);
        }
    }

    public static class EnumExtender
    {
        public static T Last<T>() where T : Enum
        {
            // Takes the largest value, not the last one declared, and Max throws on an enum with
            // no values.
            return Enum.GetValues(typeof(T)).Cast<T>().Max();
        }

        public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                return null;
            }

            // Combined flags or undefined values have no matching field, so they fall back to
            // ToString.
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }
    }
}
