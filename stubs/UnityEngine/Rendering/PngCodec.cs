// Stand-in for the Unity engine: the PNG reader/writer behind Texture2D.EncodeToPNG and LoadImage.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Writes 8-bit RGBA PNGs and reads 8-bit non-interlaced PNGs (grey, grey+alpha, RGB, RGBA, palette).
    /// Pixel rows: Unity's row 0 is the bottom row, PNG's first row is the top one.
    /// </summary>
    internal static class PngCodec
    {
        private static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        private static uint[] s_CrcTable;

        private static uint Crc(byte[] type, byte[] data)
        {
            if (s_CrcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in type)
            {
                crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            foreach (byte b in data)
            {
                crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }

        private static void WriteUInt(Stream s, uint value)
        {
            s.WriteByte((byte)(value >> 24));
            s.WriteByte((byte)(value >> 16));
            s.WriteByte((byte)(value >> 8));
            s.WriteByte((byte)value);
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            WriteUInt(s, (uint)data.Length);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            WriteUInt(s, Crc(typeBytes, data));
        }

        private static byte ToByte(float v)
        {
            return (byte)Math.Round(Math.Min(1f, Math.Max(0f, v)) * 255f);
        }

        public static byte[] Encode(int width, int height, Color[] pixels)
        {
            using (MemoryStream png = new MemoryStream())
            {
                png.Write(Signature, 0, Signature.Length);
                byte[] header = new byte[13];
                header[0] = (byte)(width >> 24); header[1] = (byte)(width >> 16); header[2] = (byte)(width >> 8); header[3] = (byte)width;
                header[4] = (byte)(height >> 24); header[5] = (byte)(height >> 16); header[6] = (byte)(height >> 8); header[7] = (byte)height;
                header[8] = 8;
                // Colour type 6 (8-bit RGBA) is written whatever the source texture's format.
                // Unity's EncodeToPNG writes PNGs without an alpha channel for RGB24 textures.
                header[9] = 6;
                WriteChunk(png, "IHDR", header);

                byte[] raw = new byte[height * (1 + width * 4)];
                int o = 0;
                for (int row = height - 1; row >= 0; row--)
                {
                    raw[o++] = 0;
                    for (int x = 0; x < width; x++)
                    {
                        Color c = pixels[row * width + x];
                        raw[o++] = ToByte(c.r);
                        raw[o++] = ToByte(c.g);
                        raw[o++] = ToByte(c.b);
                        raw[o++] = ToByte(c.a);
                    }
                }
                byte[] compressed;
                using (MemoryStream z = new MemoryStream())
                {
                    using (ZLibStream zlib = new ZLibStream(z, CompressionLevel.Optimal, true))
                    {
                        zlib.Write(raw, 0, raw.Length);
                    }
                    compressed = z.ToArray();
                }
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static int ReadInt(byte[] d, int o)
        {
            return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3];
        }

        public static bool TryDecode(byte[] data, out int width, out int height, out Color[] pixels)
        {
            width = 0;
            height = 0;
            pixels = null;
            try
            {
                return Decode(data, out width, out height, out pixels);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool Decode(byte[] data, out int width, out int height, out Color[] pixels)
        {
            width = 0;
            height = 0;
            pixels = null;
            if (data.Length < 8)
            {
                return false;
            }
            for (int i = 0; i < 8; i++)
            {
                if (data[i] != Signature[i])
                {
                    return false;
                }
            }
            int bitDepth = 0, colorType = 0, interlace = 0;
            byte[] palette = null;
            byte[] paletteAlpha = null;
            MemoryStream idat = new MemoryStream();
            int pos = 8;
            while (pos + 8 <= data.Length)
            {
                int length = ReadInt(data, pos);
                string type = Encoding.ASCII.GetString(data, pos + 4, 4);
                int start = pos + 8;
                if (length < 0 || start + length > data.Length)
                {
                    return false;
                }
                switch (type)
                {
                    case "IHDR":
                        width = ReadInt(data, start);
                        height = ReadInt(data, start + 4);
                        bitDepth = data[start + 8];
                        colorType = data[start + 9];
                        interlace = data[start + 12];
                        break;
                    case "PLTE":
                        palette = new byte[length];
                        Array.Copy(data, start, palette, 0, length);
                        break;
                    case "tRNS":
                        paletteAlpha = new byte[length];
                        Array.Copy(data, start, paletteAlpha, 0, length);
                        break;
                    case "IDAT":
                        idat.Write(data, start, length);
                        break;
                }
                pos = start + length + 4;
                if (type == "IEND")
                {
                    break;
                }
            }
            // This stub refuses any bit depth other than 8 and any interlaced image, so LoadImage
            // fails on them. Unity's LoadImage reads such PNGs, and JPEG data as well.
            if (width <= 0 || height <= 0 || bitDepth != 8 || interlace != 0)
            {
                return false;
            }
            int channels;
            switch (colorType)
            {
                case 0: channels = 1; break;
                case 2: channels = 3; break;
                case 3: channels = 1; break;
                case 4: channels = 2; break;
                case 6: channels = 4; break;
                default: return false;
            }
            if (colorType == 3 && palette == null)
            {
                return false;
            }
            int stride = width * channels;
            byte[] raw;
            idat.Position = 0;
            using (ZLibStream zlib = new ZLibStream(idat, CompressionMode.Decompress))
            using (MemoryStream outStream = new MemoryStream())
            {
                zlib.CopyTo(outStream);
                raw = outStream.ToArray();
            }
            if (raw.Length < height * (stride + 1))
            {
                return false;
            }
            byte[] previous = new byte[stride];
            byte[] current = new byte[stride];
            pixels = new Color[width * height];
            for (int row = 0; row < height; row++)
            {
                int rowStart = row * (stride + 1);
                byte filter = raw[rowStart];
                for (int i = 0; i < stride; i++)
                {
                    int x = raw[rowStart + 1 + i];
                    int a = i >= channels ? current[i - channels] : 0;
                    int b = previous[i];
                    int c = i >= channels ? previous[i - channels] : 0;
                    switch (filter)
                    {
                        case 0: break;
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4:
                            int p = a + b - c;
                            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            x += pa <= pb && pa <= pc ? a : (pb <= pc ? b : c);
                            break;
                        default: return false;
                    }
                    current[i] = (byte)x;
                }
                int unityRow = height - 1 - row;
                for (int px = 0; px < width; px++)
                {
                    int o = px * channels;
                    Color32 color;
                    switch (colorType)
                    {
                        case 0: color = new Color32(current[o], current[o], current[o], 255); break;
                        case 2: color = new Color32(current[o], current[o + 1], current[o + 2], 255); break;
                        case 3:
                            int index = current[o];
                            byte alpha = paletteAlpha != null && index < paletteAlpha.Length ? paletteAlpha[index] : (byte)255;
                            color = 3 * index + 2 < palette.Length ? new Color32(palette[3 * index], palette[3 * index + 1], palette[3 * index + 2], alpha) : new Color32(0, 0, 0, alpha);
                            break;
                        case 4: color = new Color32(current[o], current[o], current[o], current[o + 1]); break;
                        default: color = new Color32(current[o], current[o + 1], current[o + 2], current[o + 3]); break;
                    }
                    pixels[unityRow * width + px] = color;
                }
                byte[] swap = previous;
                previous = current;
                current = swap;
            }
            return true;
        }
    }
}
