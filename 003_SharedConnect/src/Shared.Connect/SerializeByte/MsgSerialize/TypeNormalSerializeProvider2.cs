/*
 * Specializes the byte-run base for fixed-size values. The length is the constant
 * LengthInDeserialize and no prefix is read, so the index is not moved before the slice.
 */
using System;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public abstract class TypeNormalSerializeProvider2 : TypeNormalSerializeProvider
    {
        protected abstract Int16 LengthInDeserialize { get; }

        protected sealed override Int32 GetLength(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref Int32 i)
        {
            return LengthInDeserialize;
        }
    }
}
