/*
 * Turns objects into bytes and back by using one provider per property type. GetByTypeCode picks
 * the provider. Serialize joins the bytes of each cached [PropertyIndex] property of the runtime
 * type. Deserialize either hands the whole read to ObjectProvider or, for a type with no
 * parameterless constructor, fills an uninitialized instance property by property, moving one
 * shared index forward. SerializeFormatString walks the same property list to build readable text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.SerializeByte.MsgSerialize;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Binary form of a class: its [PropertyIndex] properties in index order, each written by the provider of its type
    /// (fixed width for numbers, length-prefixed for strings, byte arrays and lists, nested classes inline).
    /// </summary>
    public static class SerializeLibrary
    {
        /// <summary>
        /// Keyed by each provider's own Type, so lookup is by exact type; ToDictionary throws
        /// during type initialization if two providers claim one Type.
        /// </summary>
        private static readonly Dictionary<Type, TypeSerializeProvider> Providers = new TypeSerializeProvider[]
        {
            new TypeInt32SerializeProvider(),
            new TypeInt64SerializeProvider(),
            new TypeInt16SerializeProvider(),
            new TypeByteSerializeProvider(),
            new TypeBooleanSerializeProvider(),
            new TypeSingleSerializeProvider(),
            new TypeDoubleSerializeProvider(),
            new TypeDateTimeSerializeProvider(),
            new TypeStringSerializeProvider(),
            new TypeBytesSerializeProvider(),
            new TypeLatLngSerializeProvider(),
        }.ToDictionary(p => p.Type);

        private static readonly TypeSerializeProvider ListProvider = new TypeListSerializeProvider();
        /// <summary>
        /// Kept as single instances because SerializeProperty tests provider == ObjectProvider by
        /// reference.
        /// </summary>
        private static readonly TypeSerializeProvider ObjectProvider = new TypeObjectSerializeProvider();

        public static TypeSerializeProvider GetByTypeCode(Type type)
        {
            // Unwraps Nullable<T> first, so int? gets the same provider as int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (Providers.TryGetValue(type, out var provider))
            {
                return provider;
            }

            if (type.IsEnum)
            {
                // An enum gets a provider wrapped around that of its underlying type; SubStep,
                // declared as byte, ends up with the byte provider.
                return new TypeEnumSerializeProvider(type, GetByTypeCode(Enum.GetUnderlyingType(type)));
            }

            // Only List<T> itself matches here; other generic collections fall through to
            // ObjectProvider.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return ListProvider;
            }

            return ObjectProvider;
        }

        public static byte[] Serialize(this object value)
        {
            if (value == null)
            {
                // A null top-level value yields the empty byte array rather than an exception.
                return BinaryLibrary.Empty;
            }

            var properties = DictionaryCacheBase<Type, List<Tuple<System.Reflection.PropertyInfo, PropertyIndexAttribute>>, TypePropertyIndex>.Inst[value.GetType()];
            // Property bytes are joined with no separators, so reading them back depends on the
            // same property list and the widths each provider uses.
            return properties
                .SelectMany(p => SerializeProperty(p.Item1.GetValue(value), p.Item1.PropertyType, p.Item2))
                .ToArray();
        }

        /// <summary>
        /// A nested object has no length or null mark, so a null one is written as a new (default) one.
        /// </summary>
        private static byte[] SerializeProperty(object value, Type type, PropertyIndexAttribute pia)
        {
            var provider = GetByTypeCode(type);
            // Only a concrete class with a public parameterless constructor is replaced; e.g. a
            // DoneInfoMessage2110 whose DoneInfo is null is written as if DoneInfo held Price 0,
            // Distance 0 and DoneTime 0.
            if (value == null && provider == ObjectProvider && type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                value = Activator.CreateInstance(type);
            }

            return provider.Serialize(value, type, pia);
        }

        public static object Deserialize(this byte[] bytes, Type type)
        {
            bytes ??= BinaryLibrary.Empty;
            var index = 0;
            if (type.IsValueType || type == typeof(byte[]) || type.GetConstructor(Type.EmptyTypes) != null)
            {
                return ObjectProvider.Deserialize(bytes, type, null, ref index);
            }

            // a message whose only constructor takes arguments (e.g. ClientCancelMessage1251)
            var result = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            // GetUninitializedObject runs no constructor or property initializer, so properties
            // left unread when the bytes run out stay zero or null.
            foreach (var p in DictionaryCacheBase<Type, List<Tuple<System.Reflection.PropertyInfo, PropertyIndexAttribute>>, TypePropertyIndex>.Inst[type])
            {
                if (index >= bytes.Length) break;
                p.Item1.SetValue(result, GetByTypeCode(p.Item1.PropertyType).Deserialize(bytes, p.Item1.PropertyType, p.Item2, ref index));
            }

            return result;
        }

        public static T Deserialize<T>(this byte[] bytes) => (T)Deserialize(bytes, typeof(T));

        public static string SerializeFormatString(this object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var properties = DictionaryCacheBase<Type, List<Tuple<System.Reflection.PropertyInfo, PropertyIndexAttribute>>, TypePropertyIndex>.Inst[value.GetType()];
            return "{" + string.Join(";", properties.Select(p =>
                $"{p.Item1.Name}={GetByTypeCode(p.Item1.PropertyType).SerializeToString(p.Item1.GetValue(value), p.Item1.PropertyType, p.Item2)}")) + "}";
        }
    }
}
