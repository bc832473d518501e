/*
 * Reads and writes 32-bit floats and ints little-endian at a byte offset, whatever the host's byte
 * order.
 */
using System;
using System.Buffers.Binary;

namespace Shared.Core.Binary
{
    /// <summary>Little-endian numbers in byte arrays, as the binary messages carry them.</summary>
    public static class BinaryHelper
    {
        public static void PutFloat(byte[] bytes, float value, int index)
        {
            // The span runs from index to the array's end, so fewer than four bytes there throws
            // ArgumentOutOfRangeException.
            BinaryPrimitives.WriteSingleLittleEndian(bytes.AsSpan(index), value);
        }

        public static float GetFloat(byte[] bytes, int index)
        {
            return BinaryPrimitives.ReadSingleLittleEndian(bytes.AsSpan(index));
        }

        public static int GetInt(byte[] bytes, int index)
        {
            return BinaryPrimitives.ReadInt32LittleEndian(bytes.AsSpan(index));
        }
    }
}
