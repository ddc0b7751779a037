// Stand-in for the Unity engine: Texture2D (holds real pixels; PNG encode/decode).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Pixels sit in a managed array, pixel (x, y) at index y * width + x, and are read back at
    /// once. The mipChain and linear flags and every miplevel argument are ignored, whereas Unity
    /// keeps separate mip levels.
    /// </summary>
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

        internal void Fill(Color color)
        {
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = color;
            }
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height)
            {
                return;
            }
            m_Pixels[y * m_Width + x] = color;
        }

        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }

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

        public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors, 0); }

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

        /// <summary>
        /// Empty here, because changed pixels already show in GetPixels and EncodeToPNG; Unity only
        /// uploads them to the GPU on Apply.
        /// </summary>
        public void Apply() { }

        /// <summary>As in Unity, the contents after a resize are undefined: the texture is cleared.</summary>
        public bool Resize(int width, int height)
        {
            Allocate(width, height);
            return true;
        }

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

        /// <summary>Reads PNG bytes (size and pixels). Other bytes are not an image here: the texture becomes 2x2 and false is returned.</summary>
        public bool LoadImage(byte[] data)
        {
            return LoadImage(data, false);
        }

        /// <summary>
        /// markNonReadable is ignored, so the pixels stay readable afterwards; JPG bytes, which
        /// Unity also decodes, fail here like any non-PNG data.
        /// </summary>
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
    }
}
