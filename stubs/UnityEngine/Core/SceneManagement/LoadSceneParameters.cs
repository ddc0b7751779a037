// Stand-in for the Unity engine: SceneManagement.LoadSceneParameters, options of a scene load.
namespace UnityEngine.SceneManagement
{
    public struct LoadSceneParameters
    {
        public LoadSceneMode loadSceneMode { get; set; }
    }
}
