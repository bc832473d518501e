/*
 * Encodes strings as a length prefix followed by the bytes from BinaryLibrary.StringToByte, and
 * decodes them as UTF-8. A PropertyIndexAttribute with TypeCode Int32 selects a four-byte prefix;
 * otherwise the prefix is two bytes. GetLength reads the prefix and moves the index past it, and
 * the base class then slices out that many bytes.
 */
using System;
using System.Linq;
using System.Text;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeStringSerializeProvider : TypeNormalSerializeProvider
    {
        public static Type TypeObject = typeof(string);

        public override Type Type => TypeObject;

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia)
        {
            // Convert.ToString turns null into an empty string, so null and "" both encode as a
            // zero-filled prefix.
            var str = Convert.ToString(value);
            var strByte = BinaryLibrary.StringToByte(str);
            if (pia != null && pia.TypeCode == TypeCode.Int32)
            {
                var length = strByte.Length;
                if (length == 0)
                {
                    return new byte[4];
                }
                return BinaryLibrary.Int32ToByte(length).Concat(strByte).ToArray();
            }
            // The two-byte form holds lengths up to 32767 bytes.
            var length16 = (Int16)strByte.Length;
            if (length16 == 0)
            {
                return new byte[2];
            }
            return BinaryLibrary.GetBytesFromShort(length16).Concat(strByte).ToArray();
        }

        protected override Int32 GetLength(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref Int32 i)
        {
            var length = 0;
            if (i < 0 || i >= bytes.Length) return -1;
            if (pia.TypeCode == TypeCode.Int32)
            {
                var byte0 = bytes[i];
                i++;
                // Each check returns -1 when the index reaches the buffer end, and the base class
                // turns -1 into null. Because the check also runs after the last prefix byte, a
                // zero-length string at the very end of the buffer decodes as null rather than "".
                if (i >= bytes.Length) return -1;
                var byte1 = bytes[i];
                i++;
                if (i >= bytes.Length) return -1;
                var byte2 = bytes[i];
                i++;
                if (i >= bytes.Length) return -1;
                var byte3 = bytes[i];
                i++;
                if (i >= bytes.Length) return -1;

                length = BinaryLibrary.GetInt32(new[] { byte0, byte1, byte2, byte3 }, 0);
            }
            else
            {
                var byte0 = bytes[i];
                i++;
                if (i >= bytes.Length) return -1;
                var byte1 = bytes[i];
                i++;
                if (i >= bytes.Length) return -1;

                length = BinaryLibrary.GetShortFromBytes(byte0, byte1);
            }

            return length;
        }

        protected override object DoConvert(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
