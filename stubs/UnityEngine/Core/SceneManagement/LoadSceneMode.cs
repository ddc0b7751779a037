// Stand-in for the Unity engine: SceneManagement.LoadSceneMode, replace or add to the loaded scenes.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
