/*
 * Reads attributes off enum members, turning a value into its Description text or its plain name,
 * and treats any ErrorCode other than zero as an error.
 */
using System;
using System.ComponentModel;

namespace Shared.Connect.ApiCore
{
    public static class EnumExtensions
    {
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            // A value with no single named member, such as an out-of-range number or a combination
            // of flags, finds no member and returns null.
            var member = value.GetType().GetMember(value.ToString());
            if (member.Length == 0)
            {
                return default;
            }
            var attributes = member[0].GetCustomAttributes(typeof(T), false);
            if (attributes.Length == 0)
            {
                return default;
            }

            return (T)attributes[0];
        }

        //Enum to description
        public static string ToName(this Enum value)
        {
            var customAttribute = GetAttribute<DescriptionAttribute>(value);
            return customAttribute != null ? customAttribute.Description : value.ToString();
        }

        public static bool IsError(this ErrorCode value)
        {
            return (int)value != 0;
        }
    }
}
