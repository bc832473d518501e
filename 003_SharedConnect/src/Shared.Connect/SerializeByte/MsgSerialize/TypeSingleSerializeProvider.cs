/*
 * Reads and writes float values as a fixed four-byte field. Serialize uses BitConverter in machine
 * byte order. Deserialize takes four bytes through the base class and decodes them with
 * BinaryLibrary.GetFloat.
 */
using System;
using System.Text;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeSingleSerializeProvider : TypeNormalSerializeProvider2
    {
        public static Type TypeObject = typeof(Single);
        public const Int16 Length = 4;

        protected override Int16 LengthInDeserialize => Length;

        public override Type Type => TypeObject;

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) => BitConverter.GetBytes((Single)value);

        protected override object DoConvert(byte[] bytes) => BinaryLibrary.GetFloat(bytes, 0);
    }
}
