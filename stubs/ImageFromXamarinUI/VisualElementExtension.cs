// Stand-in for ImageFromXamarinUI: without a platform renderer the view's content is not drawn; the capture is a PNG
// of the view's size filled with the background colour.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ImageFromXamarinUI
{
    public static class VisualElementExtension
    {
        public static Task<Stream> CaptureImageAsync(this VisualElement view, Color backgroundColor = default)
        {
            var width = Math.Max(1, (int)Math.Round(view?.Width ?? 1));
            var height = Math.Max(1, (int)Math.Round(view?.Height ?? 1));
            return Task.FromResult<Stream>(new MemoryStream(Png(width, height, backgroundColor)));
        }

        private static byte[] Png(int width, int height, Color color)
        {
            var pixel = new[] { Byte(color.R), Byte(color.G), Byte(color.B), Byte(color.A) };
            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 4];
                for (var x = 0; x < width; x++) Array.Copy(pixel, 0, row, 1 + x * 4, 4);
                for (var y = 0; y < height; y++) zlib.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        private static byte Byte(double value) => (byte)Math.Round(Math.Min(Math.Max(value, 0), 1) * 255);

        private static void BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, data.Length);
            for (var i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            png.Write(head, 0, 8);
            png.Write(data, 0, data.Length);
            var crc = 0xFFFFFFFFu;
            for (var i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (var k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            BigEndian(tail, 0, (int)~crc);
            png.Write(tail, 0, 4);
        }
    }
}
