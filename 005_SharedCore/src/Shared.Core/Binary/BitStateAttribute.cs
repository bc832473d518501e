/*
 * Tags enum members with a bit range in a packed int, and RangeOf reads a member's (Start, Length)
 * back by reflection.
 */
using System;
using System.Reflection;

namespace Shared.Core.Binary
{
    /// <summary>The bits of a packed state that an enum member names: Length bits from bit Start.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class BitStateAttribute : Attribute
    {
        public BitStateAttribute(int start, int length)
        {
            Start = start;
            Length = length;
        }

        public int Start { get; }

        public int Length { get; }

        public static Tuple<int, int> RangeOf(Enum state)
        {
            // The lookup is by member name, so a combined or undefined value, whose ToString is
            // not one name, finds no field and throws, as an untagged member does.
            var attribute = state.GetType().GetField(state.ToString())?.GetCustomAttribute<BitStateAttribute>();
            if (attribute == null)
            {
                throw new ArgumentException($"{state.GetType().Name}.{state} has no BitState", nameof(state));
            }
            return Tuple.Create(attribute.Start, attribute.Length);
        }
    }
}
