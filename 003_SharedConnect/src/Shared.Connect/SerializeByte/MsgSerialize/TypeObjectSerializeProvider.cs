/*
 * Fallback provider for nested objects and raw byte arrays. Reading a byte[] takes the remaining
 * bytes, while any other type is built property by property through DeserializeHelper. Writing
 * passes byte arrays through unchanged and hands other objects to the Serialize extension.
 */
using System;
using System.Linq;
using Shared.Core.Extender;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeObjectSerializeProvider : TypeSerializeProvider
    {
        public static Type TypeObject = typeof(object);

        public override Type Type => TypeObject;

        public override object Deserialize(byte[] bytes, Type type, PropertyIndexAttribute pia, ref int index)
        {
            if (type == typeof(byte[]))
            {
                // Takes every byte from index to the end without advancing index.
                return bytes.Skip(index).ToArray();
            }

            return DeserializeHelper(bytes, type, ref index);
        }

        public override byte[] Serialize(object value, Type type, PropertyIndexAttribute pia)
        {
            if (value == null)
            {
                // Null writes BinaryLibrary.Empty, and SerializeToString gives an empty string for
                // null.
                return BinaryLibrary.Empty;
            }

            if (value is byte[] v)
            {
                return v;
            }

            return value.Serialize();
        }

        public override string SerializeToString(object value, Type type, PropertyIndexAttribute pia)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value is byte[] v)
            {
                // Byte arrays are rendered as their values joined with commas.
                return v.JoinString(b => b, ",");
            }
            return value.SerializeFormatString();
        }
    }
}
