// Stand-in for the Unity engine: DownloadHandlerBuffer (keeps the body in memory).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www)
        {
            return www != null && www.downloadHandler != null ? www.downloadHandler.text : null;
        }
    }
}
