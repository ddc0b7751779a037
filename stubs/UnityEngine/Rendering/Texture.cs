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

        public static int masterTextureLimit { get; set; }
    }
}
