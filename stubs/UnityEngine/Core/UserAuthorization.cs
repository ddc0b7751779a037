// Stand-in for the Unity engine: UserAuthorization, webcam/microphone permissions.
namespace UnityEngine
{
    public enum UserAuthorization
    {
        WebCam = 1,
        Microphone = 2
    }
}
