// Stand-in for the Unity engine: UploadHandlerRaw (sends the given bytes).
namespace UnityEngine.Networking
{
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            m_Data = data ?? new byte[0];
        }
    }
}
