/*
 * Stand-in for ImageExportLib (not served): CanvasToPNG asks for a file with a SaveFileDialog and
 * writes the element, as it is drawn now, into it as a PNG: the premultiplied ARGB pixels of a
 * WriteableBitmap become RGBA rows, compressed as zlib stored blocks.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ImageExportLib
{
    public class CanvasToPNG
    {
        private static readonly uint[] crcTable = MakeCrcTable();

        public void ShowSaveDialog(UIElement element)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "PNG image (*.png)|*.png";
            dialog.DefaultExt = "png";
            if (dialog.ShowDialog() == true)
            {
                WriteableBitmap bitmap = new WriteableBitmap(element, null);
                using (Stream stream = dialog.OpenFile())
                {
                    WritePng(bitmap, stream);
                }
            }
        }

        public static void WritePng(WriteableBitmap bitmap, Stream stream)
        {
            int width = bitmap.PixelWidth;
            int height = bitmap.PixelHeight;

            // Each row starts with filter type 0, then R, G, B, A with the alpha taken out again.
            byte[] raw = new byte[height * (width * 4 + 1)];
            int at = 0;
            for (int y = 0; y < height; y++)
            {
                raw[at++] = 0;
                for (int x = 0; x < width; x++)
                {
                    int pixel = bitmap.Pixels[y * width + x];
                    int a = (pixel >> 24) & 0xFF;
                    raw[at++] = Unpremultiply((pixel >> 16) & 0xFF, a);
                    raw[at++] = Unpremultiply((pixel >> 8) & 0xFF, a);
                    raw[at++] = Unpremultiply(pixel & 0xFF, a);
                    raw[at++] = (byte)a;
                }
            }

            stream.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            MemoryStream header = new MemoryStream();
            WriteBigEndian(header, (uint)width);
            WriteBigEndian(header, (uint)height);
            header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5); // 8 bits, RGBA, deflate, no filter, no interlace
            WriteChunk(stream, "IHDR", header.ToArray());
            WriteChunk(stream, "IDAT", ZlibStored(raw));
            WriteChunk(stream, "IEND", new byte[0]);
        }

        private static byte Unpremultiply(int value, int alpha)
        {
            return alpha == 0 ? (byte)0 : (byte)Math.Min(255, value * 255 / alpha);
        }

        /// <summary>A zlib stream of stored (uncompressed) deflate blocks, with its Adler-32.</summary>
        private static byte[] ZlibStored(byte[] data)
        {
            MemoryStream z = new MemoryStream();
            z.WriteByte(0x78);
            z.WriteByte(0x01);
            int offset = 0;
            do
            {
                int length = Math.Min(65535, data.Length - offset);
                z.WriteByte((byte)(offset + length == data.Length ? 1 : 0));
                z.WriteByte((byte)length);
                z.WriteByte((byte)(length >> 8));
                z.WriteByte((byte)~length);
                z.WriteByte((byte)(~length >> 8));
                z.Write(data, offset, length);
                offset += length;
            } while (offset < data.Length);

            uint a = 1, b = 0;
            foreach (byte value in data)
            {
                a = (a + value) % 65521;
                b = (b + a) % 65521;
            }
            WriteBigEndian(z, (b << 16) | a);
            return z.ToArray();
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            byte[] typeBytes = new byte[] { (byte)type[0], (byte)type[1], (byte)type[2], (byte)type[3] };
            WriteBigEndian(stream, (uint)data.Length);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte value in typeBytes) crc = crcTable[(crc ^ value) & 0xFF] ^ (crc >> 8);
            foreach (byte value in data) crc = crcTable[(crc ^ value) & 0xFF] ^ (crc >> 8);
            WriteBigEndian(stream, crc ^ 0xFFFFFFFF);
        }

        private static uint[] MakeCrcTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }

        private static void WriteBigEndian(Stream stream, uint value)
        {
            stream.WriteByte((byte)(value >> 24));
            stream.WriteByte((byte)(value >> 16));
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }
    }
}
