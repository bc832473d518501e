/*
 * Attaches to each BaMessageType enum field its priority, body class and cipher, and answers
 * lookups over them. BaMessageTypeExtender reads all the attributes once into a dictionary. The
 * getters fall back to None or null for a type without an attribute, and FromClassType searches
 * from class to type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Shared.Connect.Constant;

namespace Shared.Connect.Tcp
{
    [AttributeUsage(AttributeTargets.Field)]
    public class BaMessageTypeAttribute : Attribute
    {
        public PriorityType PriorityType { get; }

        /// <summary>
        /// Class of the message body.
        /// </summary>
        public Type ClassType { get; }

        public CipherType CipherType { get; }

        public BaMessageTypeAttribute(PriorityType priorityType, Type classType, CipherType cipherType)
        {
            PriorityType = priorityType;
            ClassType = classType;
            CipherType = cipherType;
        }
    }

    public static class BaMessageTypeExtender
    {
        /// <summary>
        /// Enum fields without the attribute are skipped; if two names share one value, GroupBy
        /// keeps the first field's attribute so ToDictionary cannot fail on duplicates.
        /// </summary>
        private static readonly Dictionary<BaMessageType, BaMessageTypeAttribute> Attributes =
            typeof(BaMessageType).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => Tuple.Create((BaMessageType)f.GetValue(null), f.GetCustomAttribute<BaMessageTypeAttribute>()))
                .Where(t => t.Item2 != null)
                .GroupBy(t => t.Item1)
                .ToDictionary(g => g.Key, g => g.First().Item2);

        private static BaMessageTypeAttribute Get(BaMessageType type) => Attributes.TryGetValue(type, out var a) ? a : null;

        public static PriorityType GetPriorityType(this BaMessageType type) => Get(type)?.PriorityType ?? PriorityType.None;

        public static Type GetClassType(this BaMessageType type) => Get(type)?.ClassType;

        public static CipherType GetCipherType(this BaMessageType type) => Get(type)?.CipherType ?? CipherType.None;

        /// <summary>
        /// The message type whose body is of this class; for a class named by two types (1255/2155)
        /// the received one (2xxx) wins.
        /// </summary>
        public static BaMessageType FromClassType(Type classType)
        {
            // Scans the whole table on every call, which happens for each BaMessage built from a
            // body that is not an AbstractMessage.
            var found = Attributes.Where(a => a.Value.ClassType == classType).Select(a => a.Key).ToList();
            return found.Count == 0 ? BaMessageType.Unknown : found.Max();
        }
    }
}
