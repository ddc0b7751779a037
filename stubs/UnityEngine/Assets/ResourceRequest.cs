// Stand-in for the Unity engine: ResourceRequest (an asynchronous Resources load; done at once here).
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        private readonly Object m_Asset;

        internal ResourceRequest(Object asset)
        {
            m_Asset = asset;
        }

        public Object asset { get { return m_Asset; } }
    }
}
