/*
 * Base for providers whose value is a run of bytes. Subclasses supply the run length, possibly by
 * reading a prefix and moving the index, and a converter from the bytes. Deserialize clamps the
 * length to what remains, copies that slice, advances the index and converts it.
 */
using System;
using System.Linq;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public abstract class TypeNormalSerializeProvider : TypeSerializeProvider
    {
        protected abstract Int32 GetLength(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref Int32 i);

        protected abstract object DoConvert(byte[] bytes);

        public sealed override object Deserialize(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref Int32 i)
        {
            var valueLength = GetLength(bytes, typeDetermine, pia, ref i);
            // A negative length from GetLength means the prefix could not be read, and the result
            // is null.
            if (valueLength < 0) return null;

            var available = Math.Max(0, bytes.Length - i);
            // For example, a length of 10 with 6 bytes left copies and converts only those 6
            // bytes.
            if (valueLength > available) valueLength = available;

            var index = i;
            var newBytes = bytes
                .Where((ret, j) => index <= j && j < index + valueLength)
                .ToArray();

            i += valueLength;
            return DoConvert(newBytes);
        }
    }
}
