// Stand-in for the Unity engine: DownloadHandlerAssetBundle (reads the body as an asset bundle in the plain JSON form).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        private readonly string m_Url;
        private byte[] m_Bytes;
        private AssetBundle m_Bundle;
        private bool m_Opened;

        public DownloadHandlerAssetBundle(string url, uint version, uint crc)
        {
            // version and crc are ignored here; Unity caches by version and rejects a bundle whose
            // nonzero crc does not match.
            m_Url = url;
        }

        internal override void ReceiveContent(byte[] data)
        {
            m_Bytes = data;
        }

        /// <summary>Null when the body is not a bundle (opened on first use, on the main thread).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Opened && isDone)
                {
                    m_Opened = true;
                    string name = m_Url;
                    int slash = name != null ? name.LastIndexOf('/') : -1;
                    if (slash >= 0)
                    {
                        name = name.Substring(slash + 1);
                    }
                    int query = name != null ? name.IndexOf('?') : -1;
                    if (query >= 0)
                    {
                        name = name.Substring(0, query);
                    }
                    m_Bundle = AssetBundle.FromBytes(m_Bytes, name);
                }
                return m_Bundle;
            }
        }

        protected override byte[] GetData()
        {
            throw new System.NotSupportedException("Raw data access is not supported for asset bundles");
        }

        protected override string GetText()
        {
            throw new System.NotSupportedException("String access is not supported for asset bundles");
        }

        public static AssetBundle GetContent(UnityWebRequest www)
        {
            DownloadHandlerAssetBundle handler = www != null ? www.downloadHandler as DownloadHandlerAssetBundle : null;
            return handler != null ? handler.assetBundle : null;
        }
    }
}
