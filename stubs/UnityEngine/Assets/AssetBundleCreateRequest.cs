// Stand-in for the Unity engine: AssetBundleCreateRequest (an asynchronous bundle open; done at once here).
namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        private readonly AssetBundle m_Bundle;

        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            m_Bundle = bundle;
            Complete();
        }

        public AssetBundle assetBundle { get { return m_Bundle; } }
    }
}
