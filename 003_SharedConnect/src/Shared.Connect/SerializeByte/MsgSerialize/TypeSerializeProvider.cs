/*
 * Common contract for the per-type providers. Each one names the Type it handles and turns a value
 * into bytes and back, reading from a shared buffer at a ref index that it advances past what it
 * used. DeserializeHelper builds an object from its cached list of indexed properties, looking up
 * a provider for each property type and letting each consume its bytes in turn.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Shared.Core.Extender;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    /// <summary>
    /// Serialize and Deserialize value
    /// </summary>
    public abstract class TypeSerializeProvider
    {
        /// <summary>
        /// Type
        /// </summary>
        public abstract Type Type { get; }

        /// <summary>
        /// Deserialize
        /// </summary>
        public abstract object Deserialize(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref int index);

        /// <summary>
        /// Serialize
        /// </summary>
        public abstract byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia);

        protected object DeserializeHelper(byte[] bytes, Type type, ref int index)
        {
            var result = TypeExtender.CreateInstance(type);

            var pis = DictionaryCacheBase<Type, List<Tuple<PropertyInfo, PropertyIndexAttribute>>, TypePropertyIndex>.Inst[type];
            foreach (var p in pis)
            {
                // Stops once the buffer is used up, leaving later properties at their defaults, so
                // shorter messages still decode.
                if (index >= bytes.Length) break;

                var p2 = SerializeLibrary.GetByTypeCode(p.Item1.PropertyType);
                var value = p2.Deserialize(bytes, p.Item1.PropertyType, p.Item2, ref index);
                p.Item1.SetValue(result, value);
            }

            return result;
        }

        /// <summary>
        /// Serialize to string
        /// </summary>
        public virtual string SerializeToString(object value, Type typeDetermine, PropertyIndexAttribute pia)
        {
            return Convert.ToString(value);
        }
    }
}
