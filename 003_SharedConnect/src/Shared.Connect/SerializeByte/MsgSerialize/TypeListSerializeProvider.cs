/*
 * Encodes List<T> as an element count followed by each element, encoded by the provider that
 * SerializeLibrary.GetByTypeCode returns for T. The PropertyIndexAttribute's TypeCode picks the
 * count width: Byte gives one byte, Int32 four bytes, and anything else two bytes.
 * SerializeToString instead joins the element strings with $$$.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Shared.Core.Extender;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeListSerializeProvider : TypeSerializeProvider
    {
        public static Type TypeObject = typeof(List<>);

        public override Type Type => TypeObject;

        public override object Deserialize(byte[] bytes, Type type, PropertyIndexAttribute pia, ref int index)
        {
            var innerType = type.GenericTypeArguments[0];
            // The result starts as an empty List of the element type and is returned as it stands
            // whenever the buffer runs out.
            var result = TypeExtender.CreateInstance(TypeObject.MakeGenericType(innerType)) as IList;
            var count = 0;
            if (index < 0 || index >= bytes.Length)
                return result;
            var byte0 = bytes[index];
            index++;
            if (index >= bytes.Length)
                return result;
            // With no attribute the count defaults to two bytes. For example, a Byte-coded list of
            // three items starts with the byte 3, and the loop then reads three items.
            var typeCode = pia == null ? TypeCode.Int16 : pia.TypeCode;
            switch (typeCode)
            {
                case TypeCode.Byte:
                    count = byte0;
                    break;
                case TypeCode.Int32:
                    var byte1 = bytes[index];
                    index++;
                    if (index >= bytes.Length)
                        return result;
                    var byte2 = bytes[index];
                    index++;
                    if (index >= bytes.Length)
                        return result;
                    var byte3 = bytes[index];
                    index++;
                    if (index >= bytes.Length)
                        return result;
                    count = BinaryLibrary.GetInt32(new byte[] { byte0, byte1, byte2, byte3 }, 0);
                    break;
                default:
                    var byte11 = bytes[index];
                    index++;
                    if (index >= bytes.Length)
                        return result;
                    count = BinaryLibrary.GetShortFromBytes(byte0, byte11);
                    break;
            }
            var serializeProvider = SerializeLibrary.GetByTypeCode(innerType);
            // Stops early if the buffer ends, so a short buffer yields fewer items than the count
            // says.
            for (var i = 0; i < count && index < bytes.Length; i++)
            {
                // Each item provider advances the shared ref index past what it consumed, which
                // keeps items in sequence.
                var item = serializeProvider.Deserialize(bytes, innerType, pia, ref index);
                result.Add(item);
            }

            return result;
        }

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia)
        {
            var lst = ObjectExtender.CastToList(value);
            if (lst == null)
            {
                // A null or non-list value yields BinaryLibrary's empty value for the chosen count
                // width instead of item data.
                switch (pia.TypeCode)
                {
                    case TypeCode.Byte:
                        return BinaryLibrary.ByteEmpty;
                    case TypeCode.Int32:
                        return BinaryLibrary.IntEmpty;
                    default:
                        return BinaryLibrary.ShortEmpty;
                }
            }

            byte[] countBytes = null;
            var typeofList = typeDetermine.GenericTypeArguments[0];
            var provider = SerializeLibrary.GetByTypeCode(typeofList);
            // The Byte width fits counts up to 255, and the default Int16 width fits counts up to
            // 32767.
            switch (pia.TypeCode)
            {
                case TypeCode.Byte:
                    countBytes = new[] { (byte)lst.Count };
                    break;
                case TypeCode.Int32:
                    countBytes = BinaryLibrary.Int32ToByte(lst.Count);
                    break;
                default:
                    countBytes = BinaryLibrary.GetBytesFromShort((Int16)lst.Count);
                    break;
            }

            // The same attribute is passed to every element, so its TypeCode also sets the
            // length-prefix width for string elements.
            return countBytes.Concat(lst.SelectMany(d => provider.Serialize(d, typeofList, pia))).ToArray();
        }

        public override string SerializeToString(object value, Type typeDetermine, PropertyIndexAttribute pia)
        {
            var lst = ObjectExtender.CastToList(value);
            if (lst == null)
            {
                return string.Empty;
            }

            var typeofList = typeDetermine.GenericTypeArguments[0];
            var provider = SerializeLibrary.GetByTypeCode(typeofList);
            // Each element uses its own provider's string form.
            return lst.JoinString(d => provider.SerializeToString(d, typeofList, pia), "$$$");
        }
    }
}
