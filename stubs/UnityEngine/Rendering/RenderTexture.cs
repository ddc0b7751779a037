// Stand-in for the Unity engine: RenderTexture (a render target; nothing is drawn into it).
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private bool m_Created;

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public RenderTexture(RenderTexture textureToCopy)
            : this(textureToCopy.width, textureToCopy.height, textureToCopy.depth, textureToCopy.format)
        {
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool isPowerOfTwo { get; set; }
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; } = true;
        public bool enableRandomWrite { get; set; }
        public bool sRGB { get { return false; } }

        public bool Create()
        {
            m_Created = true;
            return true;
        }

        public bool IsCreated() { return m_Created; }
        public void Release() { m_Created = false; }
        public void DiscardContents() { }
        public void DiscardContents(bool discardColor, bool discardDepth) { }
        public void MarkRestoreExpected() { }

        public static RenderTexture GetTemporary(int width, int height) { return GetTemporary(width, height, 0, RenderTextureFormat.Default); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default); }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            RenderTexture texture = new RenderTexture(width, height, depthBuffer, format);
            texture.Create();
            return texture;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null)
            {
                temp.Release();
            }
        }

        public static bool SupportsStencil(RenderTexture rt) { return true; }
    }
}
