// Stand-in for the Unity engine: AssetBundleRequest (an asynchronous bundle load; done at once here).
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        private readonly Object[] m_Assets;

        internal AssetBundleRequest(Object[] assets)
        {
            m_Assets = assets ?? new Object[0];
            Complete();
        }

        public Object asset { get { return m_Assets.Length > 0 ? m_Assets[0] : null; } }
        public Object[] allAssets { get { return (Object[])m_Assets.Clone(); } }
    }
}
