// Stand-in for the Unity engine: the assets side of the frame driver (scenes named by asset bundles).
namespace UnityEngine
{
    public static partial class EngineStandIn
    {
        /// <summary>A scene listed by a loaded asset bundle becomes loadable (empty unless the start program registered a builder for it).</summary>
        internal static void MakeSceneLoadable(string name)
        {
            if (!string.IsNullOrEmpty(name) && !s_SceneBuilders.ContainsKey(name))
            {
                RegisterScene(name, null);
            }
        }
    }
}
