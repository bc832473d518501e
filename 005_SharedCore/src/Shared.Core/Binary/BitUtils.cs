/*
 * Bit operations on ints and enums: flag tests, adding and removing flags through a round trip via
 * long, and reading or writing a multi-bit field found by a (start, length) tuple or by an enum
 * member's BitState.
 */
using System;

namespace Shared.Core.Binary
{
    public static class BitUtils
    {
        public static bool IsFlag(this IConvertible flag, IConvertible value)
        {
            // True when any bit is shared, not only when all of value's bits are set.
            return (ToLong(flag) & ToLong(value)) != 0;
        }

        public static T AddFlag<T>(T state, IConvertible flag) where T : IConvertible
        {
            return FromLong<T>(ToLong(state) | ToLong(flag));
        }

        public static T AddFlag<T>(this T state, int flag) where T : IConvertible
        {
            return FromLong<T>(ToLong(state) | flag);
        }

        public static void AddFlag<T>(this T flag, ref int state) where T : IConvertible
        {
            // The result is cast back to int, dropping any flag bits above 31.
            state = (int)(state | ToLong(flag));
        }

        public static T RemoveFlag<T>(T state, IConvertible flag) where T : IConvertible
        {
            return FromLong<T>(ToLong(state) & ~ToLong(flag));
        }

        public static T RemoveFlag<T>(this T state, int flag) where T : IConvertible
        {
            return FromLong<T>(ToLong(state) & ~(long)flag);
        }

        public static void RemoveFlag<T>(this T flag, ref int state) where T : IConvertible
        {
            state = (int)(state & ~ToLong(flag));
        }

        /// <summary>Writes value into the bits range.Item1 .. range.Item1 + range.Item2 - 1 of target.</summary>
        public static int Copy(Tuple<int, int> range, int target, int value)
        {
            // Range (3, 2): mask is 3 << 3 = 24; with target 31 and value 1, 31 & ~24 = 7 and 1 <<
            // 3 = 8, giving 15. Value bits wider than the length are cut off by the mask.
            var mask = ((1 << range.Item2) - 1) << range.Item1;
            return (target & ~mask) | ((value << range.Item1) & mask);
        }

        public static int GetBitToInt(Tuple<int, int> range, int value)
        {
            // Inverse of Copy: 15 with range (3, 2) gives (15 >> 3) & 3 = 1.
            return (value >> range.Item1) & ((1 << range.Item2) - 1);
        }

        /// <summary>Writes the flag of a state (its BitState range) into target.</summary>
        public static int Copy(Enum state, int target, bool value)
        {
            // true writes 1 into the range's lowest bit and clears the rest of the range.
            return Copy(BitStateAttribute.RangeOf(state), target, value ? 1 : 0);
        }

        public static int Copy(Enum state, int target, int value)
        {
            return Copy(BitStateAttribute.RangeOf(state), target, value);
        }

        public static int GetBitToInt(Enum state, int value)
        {
            return GetBitToInt(BitStateAttribute.RangeOf(state), value);
        }

        private static long ToLong(IConvertible value)
        {
            return value == null ? 0 : value is Enum ? Convert.ToInt64(value) : value.ToInt64(null);
        }

        private static T FromLong<T>(long value)
        {
            var type = typeof(T);
            if (type.IsEnum)
            {
                return (T)Enum.ToObject(type, value);
            }

            // Convert.ChangeType throws OverflowException when the long does not fit T.
            return (T)Convert.ChangeType(value, type);
        }
    }
}
