// Stand-in for the Unity engine: DownloadHandlerTexture (reads the body as an image; see Texture2D.LoadImage).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D m_Texture;

        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }

        /// <summary>Made on first use (on the main thread).</summary>
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null && isDone)
                {
                    m_Texture = new Texture2D(2, 2);
                    m_Texture.LoadImage(data);
                }
                return m_Texture;
            }
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            DownloadHandlerTexture handler = www != null ? www.downloadHandler as DownloadHandlerTexture : null;
            return handler != null ? handler.texture : null;
        }
    }
}
