/*
 * Helpers that turn numbers and UTF-8 text into byte arrays and back, for the binary message
 * serializers.
 */
using System;
using System.Text;
using Shared.Core.Binary;

namespace Shared.Connect.SerializeByte
{
    /// <summary>
    /// Number and text conversions of the binary messages, little-endian like BitConverter.
    /// </summary>
    public static class BinaryLibrary
    {
        /// <summary>
        /// Shared, zero-filled arrays of 0, 1, 2 and 4 bytes.
        /// </summary>
        public static readonly byte[] Empty = new byte[0];
        public static readonly byte[] ByteEmpty = new byte[1];
        public static readonly byte[] ShortEmpty = new byte[2];
        public static readonly byte[] IntEmpty = new byte[4];

        /// <summary>
        /// Null and "" both give the zero-length Empty array.
        /// </summary>
        public static byte[] StringToByte(string value) => string.IsNullOrEmpty(value) ? Empty : Encoding.UTF8.GetBytes(value);

        /// <summary>
        /// Low byte first: 0x1234 gives {0x34, 0x12}.
        /// </summary>
        public static byte[] GetBytesFromShort(short value) => new[] { (byte)value, (byte)(value >> 8) };

        /// <summary>
        /// Example: (0xFF, 0xFF) combines to 0xFFFF, which the cast turns into -1.
        /// </summary>
        public static short GetShortFromBytes(byte b0, byte b1) => (short)(b0 | (b1 << 8));

        public static short GetShort(byte[] bytes, int index) => GetShortFromBytes(bytes[index], bytes[index + 1]);

        public static byte[] Int32ToByte(int value) => new[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };

        public static int GetInt32(byte[] bytes, int index) => BinaryHelper.GetInt(bytes, index);

        /// <summary>
        /// BitConverter uses host byte order, so a big-endian host reverses the value first to keep
        /// the output low byte first.
        /// </summary>
        public static byte[] Int64ToByte(long value) => BitConverter.GetBytes(BitConverter.IsLittleEndian ? value : System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value));

        public static long GetLong(byte[] bytes, int index)
        {
            long value = 0;
            // Reads from the highest byte down; bytes past the array end count as 0, so {1}
            // decodes to 1.
            for (var i = 7; i >= 0; i--)
            {
                value = (value << 8) | (index + i < bytes.Length ? bytes[index + i] : 0L);
            }

            return value;
        }

        public static float GetFloat(byte[] bytes, int index) => BinaryHelper.GetFloat(bytes, index);

        /// <summary>
        /// Reinterprets the eight bytes as the bit pattern of a double.
        /// </summary>
        public static double GetDouble(byte[] bytes, int index) => BitConverter.Int64BitsToDouble(GetLong(bytes, index));
    }
}
