/*
 * Per-type binary codecs for message fields: fixed-width little-endian numbers, booleans and
 * Unix-millisecond dates, length-prefixed byte arrays, and enums that wrap the provider of their
 * underlying type. Serialize writes through BinaryLibrary; the fixed-width decoders give zero or
 * false for input shorter than their width.
 */
using System;
using System.Linq;

namespace Shared.Connect.SerializeByte.MsgSerialize
{
    public class TypeInt32SerializeProvider : TypeNormalSerializeProvider2
    {
        protected override short LengthInDeserialize => 4;

        public override Type Type => typeof(int);

        /// <summary>
        /// Convert.ToInt32 accepts any convertible value and throws OverflowException outside the
        /// int range, as with 3000000000L.
        /// </summary>
        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) => BinaryLibrary.Int32ToByte(Convert.ToInt32(value));

        protected override object DoConvert(byte[] bytes) => bytes.Length < 4 ? 0 : BinaryLibrary.GetInt32(bytes, 0);
    }

    public class TypeInt16SerializeProvider : TypeNormalSerializeProvider2
    {
        protected override short LengthInDeserialize => 2;

        public override Type Type => typeof(short);

        /// <summary>
        /// A value outside the short range, such as 40000, makes Convert.ToInt16 throw.
        /// </summary>
        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) => BinaryLibrary.GetBytesFromShort(Convert.ToInt16(value));

        /// <summary>
        /// {0x34, 0x12} decodes to 0x1234; fewer than 2 bytes give 0.
        /// </summary>
        protected override object DoConvert(byte[] bytes) => bytes.Length < 2 ? (short)0 : BinaryLibrary.GetShort(bytes, 0);
    }

    public class TypeByteSerializeProvider : TypeNormalSerializeProvider2
    {
        protected override short LengthInDeserialize => 1;

        public override Type Type => typeof(byte);

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) => new[] { Convert.ToByte(value) };

        protected override object DoConvert(byte[] bytes) => bytes.Length < 1 ? (byte)0 : bytes[0];
    }

    public class TypeBooleanSerializeProvider : TypeNormalSerializeProvider2
    {
        protected override short LengthInDeserialize => 1;

        public override Type Type => typeof(bool);

        /// <summary>
        /// Only a boxed bool true writes 1; false, null or an int 1 all write 0.
        /// </summary>
        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) => new[] { (byte)(value is true ? 1 : 0) };

        /// <summary>
        /// Any nonzero byte reads as true; an empty array reads as false.
        /// </summary>
        protected override object DoConvert(byte[] bytes) => bytes.Length > 0 && bytes[0] != 0;
    }

    public class TypeDoubleSerializeProvider : TypeNormalSerializeProvider2
    {
        protected override short LengthInDeserialize => 8;

        public override Type Type => typeof(double);

        /// <summary>
        /// The double's bits are written as a little-endian long: 1.0 is 0x3FF0000000000000, so its
        /// 0x3F byte comes last.
        /// </summary>
        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) =>
            BinaryLibrary.Int64ToByte(BitConverter.DoubleToInt64Bits(Convert.ToDouble(value)));

        protected override object DoConvert(byte[] bytes) => bytes.Length < 8 ? 0d : BinaryLibrary.GetDouble(bytes, 0);
    }

    /// <summary>
    /// DateTime as Unix time in milliseconds (long).
    /// </summary>
    public class TypeDateTimeSerializeProvider : TypeNormalSerializeProvider2
    {
        protected override short LengthInDeserialize => 8;

        public override Type Type => typeof(DateTime);

        /// <summary>
        /// ToUniversalTime treats an Unspecified-kind value as local time; ticks below a
        /// millisecond are dropped.
        /// </summary>
        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) =>
            BinaryLibrary.Int64ToByte(new DateTimeOffset(((DateTime)value).ToUniversalTime()).ToUnixTimeMilliseconds());

        /// <summary>
        /// Decodes to local time; fewer than 8 bytes give the Unix epoch in local time.
        /// </summary>
        protected override object DoConvert(byte[] bytes) =>
            DateTimeOffset.FromUnixTimeMilliseconds(bytes.Length < 8 ? 0 : BinaryLibrary.GetLong(bytes, 0)).LocalDateTime;
    }

    /// <summary>
    /// byte[] with a length prefix as wide as PropertyIndex.TypeCode (Int16 unless Int32).
    /// </summary>
    public class TypeBytesSerializeProvider : TypeNormalSerializeProvider
    {
        public override Type Type => typeof(byte[]);

        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia)
        {
            // A null or non-array value is written as an empty array with a zero length prefix.
            var bytes = value as byte[] ?? BinaryLibrary.Empty;
            // The Int16 prefix wraps above 32767: a 40000-byte array gets prefix -25536, and all
            // 40000 bytes still follow.
            var prefix = pia != null && pia.TypeCode == TypeCode.Int32
                ? BinaryLibrary.Int32ToByte(bytes.Length)
                : BinaryLibrary.GetBytesFromShort((short)bytes.Length);
            return prefix.Concat(bytes).ToArray();
        }

        protected override int GetLength(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref int i)
        {
            var width = pia != null && pia.TypeCode == TypeCode.Int32 ? 4 : 2;
            // Returns -1 when the prefix itself does not fit in the remaining bytes.
            if (i < 0 || i + width > bytes.Length) return -1;
            var length = width == 4 ? BinaryLibrary.GetInt32(bytes, i) : BinaryLibrary.GetShort(bytes, i);
            // Moves i past the prefix: for {3, 0, a, b, c} at i = 0, the length is 3 and i becomes
            // 2.
            i += width;
            return length;
        }

        /// <summary>
        /// Returns the array it is given, without copying.
        /// </summary>
        protected override object DoConvert(byte[] bytes) => bytes;

        /// <summary>
        /// The text form is Base64; anything but a byte array gives an empty string.
        /// </summary>
        public override string SerializeToString(object value, Type typeDetermine, PropertyIndexAttribute pia) =>
            value is byte[] bytes ? Convert.ToBase64String(bytes) : string.Empty;
    }

    /// <summary>
    /// An enum written as its underlying number.
    /// </summary>
    public class TypeEnumSerializeProvider : TypeSerializeProvider
    {
        private readonly Type _enumType;
        private readonly TypeSerializeProvider _underlying;

        public TypeEnumSerializeProvider(Type enumType, TypeSerializeProvider underlying)
        {
            _enumType = enumType;
            _underlying = underlying;
        }

        public override Type Type => _enumType;

        public override object Deserialize(byte[] bytes, Type typeDetermine, PropertyIndexAttribute pia, ref int index)
        {
            // The underlying provider reads with its own type; a null result becomes 0 before
            // Enum.ToObject.
            var value = _underlying.Deserialize(bytes, _underlying.Type, pia, ref index);
            return Enum.ToObject(_enumType, value ?? 0);
        }

        /// <summary>
        /// Convert.ChangeType first turns the enum into its number: CompanyFindState.Limited with a
        /// byte provider writes {1}.
        /// </summary>
        public override byte[] Serialize(object value, Type typeDetermine, PropertyIndexAttribute pia) =>
            _underlying.Serialize(Convert.ChangeType(value, _underlying.Type), _underlying.Type, pia);
    }
}
