// Stand-in for ImageFromXamarinUI: nothing is rendered off a device, so a capture is a one-pixel PNG of the
// background colour asked for.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ImageFromXamarinUI
{
    public static class VisualElementExtension
    {
        public static Task<Stream> CaptureImageAsync(this VisualElement view, Color? backgroundColor = null)
        {
            // The library renders the view itself; here only a colour is used, taken from the
            // argument, then the view's background, then transparent.
            var color = backgroundColor ?? view?.BackgroundColor ?? Color.Transparent;
            if (color.IsDefault)
            {
                color = Color.Transparent;
            }

            var pixel = new byte[] { 0, ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A) };
            var image = new MemoryStream();
            image.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(image, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            using (var compressed = new MemoryStream())
            {
                using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
                {
                    zlib.Write(pixel, 0, pixel.Length);
                }

                WriteChunk(image, "IDAT", compressed.ToArray());
            }

            WriteChunk(image, "IEND", Array.Empty<byte>());
            image.Position = 0;
            return Task.FromResult<Stream>(image);
        }

        private static byte ToByte(double value) => (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var typeBytes = Encoding.ASCII.GetBytes(type);
            WriteUInt32(stream, (uint)data.Length);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);
            var crc = Crc(Crc(0xFFFFFFFF, typeBytes), data) ^ 0xFFFFFFFF;
            WriteUInt32(stream, crc);
        }

        private static void WriteUInt32(Stream stream, uint value)
        {
            stream.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);
        }

        private static uint Crc(uint crc, byte[] data)
        {
            foreach (var b in data)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }

            return crc;
        }
    }
}
