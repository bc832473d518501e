/*
 * Reads and writes Int64 values as a fixed eight-byte field. Serialize uses BitConverter in
 * machine byte order. Deserialize takes exactly eight bytes through the base class and decodes
 * them with BinaryLibrary.GetLong.
 */
using System;
using System.Text;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeInt64SerializeProvider : TypeNormalSerializeProvider2
    {
        public static Type TypeObject = typeof(Int64);
        public const Int16 Length = 8;

        protected override Int16 LengthInDeserialize => Length;

        public override Type Type => TypeObject;

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) => BitConverter.GetBytes((Int64)value);

        protected override object DoConvert(byte[] bytes) => BinaryLibrary.GetLong(bytes, 0);
    }
}
