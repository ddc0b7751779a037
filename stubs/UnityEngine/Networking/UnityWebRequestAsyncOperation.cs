// Stand-in for the Unity engine: UnityWebRequestAsyncOperation (what SendWebRequest returns).
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }
}
