// Stand-in for the Unity engine: Texture, the base of the textures (size and sampling settings).
namespace UnityEngine
{
    public class Texture : Object
    {
        private int m_Width;
        private int m_Height;

        protected Texture() { }

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public virtual FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public virtual TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
        public TextureWrapMode wrapModeU { get { return wrapMode; } set { wrapMode = value; } }
        public TextureWrapMode wrapModeV { get { return wrapMode; } set { wrapMode = value; } }
        public virtual int anisoLevel { get; set; } = 1;
        public virtual float mipMapBias { get; set; }
        public virtual int mipmapCount { get { return 1; } }
        public virtual bool isReadable { get { return true; } }
        public Vector2 texelSize { get { return new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f); } }

        public static int masterTextureLimit { get; set; }

        public System.IntPtr GetNativeTexturePtr() { return new System.IntPtr(GetInstanceID()); }
    }
}
