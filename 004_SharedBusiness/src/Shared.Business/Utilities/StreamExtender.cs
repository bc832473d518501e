/*
 * Returns a stream's bytes: a MemoryStream gives its whole contents through ToArray whatever its
 * position, and any other stream is copied from its current position to the end.
 */
using System.IO;

namespace Shared.Business.Utilities
{
    public static class StreamExtender
    {
        public static byte[] ToByteArray(this Stream stream)
        {
            if (stream is MemoryStream memory) return memory.ToArray();
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
