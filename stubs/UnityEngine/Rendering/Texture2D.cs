// Stand-in for the Unity engine: Texture2D (holds real pixels; PNG encode/decode).
using System;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        private int m_Width;
        private int m_Height;
        private Color[] m_Pixels;
        private TextureFormat m_Format;
        private bool m_MipChain;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            m_Format = textureFormat;
            m_MipChain = mipChain;
            Allocate(width, height);
        }

        /// <summary>A new texture starts out opaque white.</summary>
        private void Allocate(int width, int height)
        {
            m_Width = Math.Max(0, width);
            m_Height = Math.Max(0, height);
            m_Pixels = new Color[m_Width * m_Height];
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = Color.white;
            }
        }

        public override int width { get { return m_Width; } set { throw new NotSupportedException("Texture2D width can't be set"); } }
        public override int height { get { return m_Height; } set { throw new NotSupportedException("Texture2D height can't be set"); } }
        public TextureFormat format { get { return m_Format; } }
        public override int mipmapCount { get { return m_MipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(m_Width, m_Height)), 2)) : 1; } }
        public bool alphaIsTransparency { get; set; }

        private static Texture2D s_White;
        private static Texture2D s_Black;

        public static Texture2D whiteTexture
        {
            get
            {
                if (s_White == null)
                {
                    s_White = new Texture2D(4, 4);
                }
                return s_White;
            }
        }

        public static Texture2D blackTexture
        {
            get
            {
                if (s_Black == null)
                {
                    s_Black = new Texture2D(4, 4);
                    s_Black.Fill(new Color(0, 0, 0, 0));
                }
                return s_Black;
            }
        }

        internal void Fill(Color color)
        {
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = color;
            }
        }

        private int Wrap(int value, int size)
        {
            if (size <= 0)
            {
                return 0;
            }
            if (wrapMode == TextureWrapMode.Clamp)
            {
                return Math.Min(Math.Max(value, 0), size - 1);
            }
            int m = value % size;
            return m < 0 ? m + size : m;
        }

        public Color GetPixel(int x, int y)
        {
            if (m_Pixels.Length == 0)
            {
                return Color.clear;
            }
            return m_Pixels[Wrap(y, m_Height) * m_Width + Wrap(x, m_Width)];
        }

        public Color GetPixel(int x, int y, int mipLevel) { return GetPixel(x, y); }

        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * m_Width - 0.5f;
            float y = v * m_Height - 0.5f;
            int x0 = (int)Math.Floor(x);
            int y0 = (int)Math.Floor(y);
            float fx = x - x0;
            float fy = y - y0;
            Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.Lerp(bottom, top, fy);
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height)
            {
                return;
            }
            m_Pixels[y * m_Width + x] = color;
        }

        public void SetPixel(int x, int y, Color color, int mipLevel) { SetPixel(x, y, color); }

        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
        public Color[] GetPixels(int miplevel) { return GetPixels(); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) { return GetPixels(x, y, blockWidth, blockHeight, 0); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
            {
                throw new ArgumentException("Texture rectangle is out of bounds");
            }
            Color[] result = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(m_Pixels, (y + row) * m_Width + x, result, row * blockWidth, blockWidth);
            }
            return result;
        }

        public Color32[] GetPixels32() { return GetPixels32(0); }

        public Color32[] GetPixels32(int miplevel)
        {
            Color32[] result = new Color32[m_Pixels.Length];
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                result[i] = m_Pixels[i];
            }
            return result;
        }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors, 0); }
        public void SetPixels(Color[] colors, int miplevel) { SetPixels(0, 0, m_Width, m_Height, colors, miplevel); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) { SetPixels(x, y, blockWidth, blockHeight, colors, 0); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
        {
            if (colors == null)
            {
                throw new ArgumentNullException("colors");
            }
            if (colors.Length < blockWidth * blockHeight)
            {
                throw new ArgumentException("Array size must be at least width*height");
            }
            for (int row = 0; row < blockHeight; row++)
            {
                for (int col = 0; col < blockWidth; col++)
                {
                    SetPixel(x + col, y + row, colors[row * blockWidth + col]);
                }
            }
        }

        public void SetPixels32(Color32[] colors) { SetPixels32(colors, 0); }

        public void SetPixels32(Color32[] colors, int miplevel)
        {
            SetPixels32(0, 0, m_Width, m_Height, colors, miplevel);
        }

        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors) { SetPixels32(x, y, blockWidth, blockHeight, colors, 0); }

        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors, int miplevel)
        {
            if (colors == null)
            {
                throw new ArgumentNullException("colors");
            }
            Color[] converted = new Color[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                converted[i] = colors[i];
            }
            SetPixels(x, y, blockWidth, blockHeight, converted, miplevel);
        }

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        /// <summary>As in Unity, the contents after a resize are undefined: the texture is cleared.</summary>
        public bool Resize(int width, int height)
        {
            Allocate(width, height);
            return true;
        }

        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            m_Format = format;
            m_MipChain = hasMipMap;
            Allocate(width, height);
            return true;
        }

        public void Compress(bool highQuality) { }

        /// <summary>Copies from the active RenderTexture, which holds nothing drawn: the area becomes blank (transparent black).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            ReadPixels(source, destX, destY, true);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            int w = (int)source.width;
            int h = (int)source.height;
            for (int row = 0; row < h; row++)
            {
                for (int col = 0; col < w; col++)
                {
                    SetPixel(destX + col, destY + row, new Color(0, 0, 0, 0));
                }
            }
        }

        public byte[] EncodeToPNG()
        {
            return PngCodec.Encode(m_Width, m_Height, m_Pixels);
        }

        /// <summary>No JPEG encoder here: the image is written as PNG bytes, which LoadImage reads back.</summary>
        public byte[] EncodeToJPG()
        {
            return EncodeToPNG();
        }

        public byte[] EncodeToJPG(int quality)
        {
            return EncodeToPNG();
        }

        /// <summary>Reads PNG bytes (size and pixels). Other bytes are not an image here: the texture becomes 2x2 and false is returned.</summary>
        public bool LoadImage(byte[] data)
        {
            return LoadImage(data, false);
        }

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            int w;
            int h;
            Color[] pixels;
            if (data != null && PngCodec.TryDecode(data, out w, out h, out pixels))
            {
                m_Width = w;
                m_Height = h;
                m_Pixels = pixels;
                return true;
            }
            Allocate(2, 2);
            return false;
        }

        public void LoadRawTextureData(byte[] data)
        {
            if (data == null)
            {
                return;
            }
            int bpp = m_Format == TextureFormat.RGB24 ? 3 : 4;
            for (int i = 0; i < m_Pixels.Length && (i + 1) * bpp <= data.Length; i++)
            {
                int o = i * bpp;
                if (m_Format == TextureFormat.ARGB32)
                {
                    m_Pixels[i] = new Color32(data[o + 1], data[o + 2], data[o + 3], data[o]);
                }
                else if (bpp == 3)
                {
                    m_Pixels[i] = new Color32(data[o], data[o + 1], data[o + 2], 255);
                }
                else
                {
                    m_Pixels[i] = new Color32(data[o], data[o + 1], data[o + 2], data[o + 3]);
                }
            }
        }

        public byte[] GetRawTextureData()
        {
            int bpp = m_Format == TextureFormat.RGB24 ? 3 : 4;
            byte[] data = new byte[m_Pixels.Length * bpp];
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                Color32 c = m_Pixels[i];
                int o = i * bpp;
                if (m_Format == TextureFormat.ARGB32)
                {
                    data[o] = c.a; data[o + 1] = c.r; data[o + 2] = c.g; data[o + 3] = c.b;
                }
                else
                {
                    data[o] = c.r; data[o + 1] = c.g; data[o + 2] = c.b;
                    if (bpp == 4)
                    {
                        data[o + 3] = c.a;
                    }
                }
            }
            return data;
        }
    }
}
