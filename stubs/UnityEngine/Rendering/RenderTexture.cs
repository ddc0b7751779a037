// Stand-in for the Unity engine: RenderTexture (a render target; nothing is drawn into it).
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private bool m_Created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }

        /// <summary>
        /// readWrite is dropped in this stub. In Unity, it chooses linear or sRGB conversion for
        /// the texture.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool isPowerOfTwo { get; set; }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public bool IsCreated() { return m_Created; }
        public void Release() { m_Created = false; }
        public void DiscardContents() { }
    }
}
