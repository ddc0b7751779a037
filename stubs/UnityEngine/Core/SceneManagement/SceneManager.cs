// Stand-in for the Unity engine: SceneManagement.SceneManager, loading scenes (empty unless a builder is registered).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        internal sealed class SceneData
        {
            public int handle;
            public string name;
            public int buildIndex;
            public bool isLoaded;
        }

        internal sealed class PendingLoad
        {
            public string name;
            public int buildIndex;
            public LoadSceneMode mode;
            public AsyncOperation operation;
            public int requestFrame;
        }

        internal const int DontDestroyOnLoadHandle = -1000;

        private static int s_NextHandle = 1;
        internal static readonly List<SceneData> s_Scenes = new List<SceneData>();
        private static readonly Dictionary<int, SceneData> s_Known = new Dictionary<int, SceneData>();
        internal static SceneData s_DontDestroyScene;
        internal static int s_ActiveHandle;
        internal static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();

        static SceneManager()
        {
            ResetAll();
        }

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        internal static SceneData GetData(int handle)
        {
            if (s_DontDestroyScene != null && handle == s_DontDestroyScene.handle)
            {
                return s_DontDestroyScene;
            }
            SceneData known;
            return s_Known.TryGetValue(handle, out known) ? known : null;
        }

        internal static SceneData CreateScene(string name, int buildIndex)
        {
            SceneData data = new SceneData();
            data.handle = s_NextHandle++;
            data.name = name;
            data.buildIndex = buildIndex;
            data.isLoaded = true;
            s_Scenes.Add(data);
            s_Known[data.handle] = data;
            return data;
        }

        /// <summary>
        /// Unity has no such member. It empties all scene state, drops every handler of the three
        /// events, and starts again with one loaded scene named Untitled, with build index -1, as
        /// the active scene.
        /// </summary>
        internal static void ResetAll()
        {
            s_Scenes.Clear();
            s_Known.Clear();
            s_Pending.Clear();
            sceneLoaded = null;
            sceneUnloaded = null;
            activeSceneChanged = null;
            s_DontDestroyScene = new SceneData();
            s_DontDestroyScene.handle = DontDestroyOnLoadHandle;
            s_DontDestroyScene.name = "DontDestroyOnLoad";
            s_DontDestroyScene.buildIndex = -1;
            s_DontDestroyScene.isLoaded = true;
            SceneData first = CreateScene("Untitled", -1);
            s_ActiveHandle = first.handle;
        }

        internal static void RaiseSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            UnityAction<Scene, LoadSceneMode> handler = sceneLoaded;
            if (handler != null)
            {
                try
                {
                    handler(scene, mode);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void RaiseSceneUnloaded(Scene scene)
        {
            UnityAction<Scene> handler = sceneUnloaded;
            if (handler != null)
            {
                try
                {
                    handler(scene);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void RaiseActiveSceneChanged(Scene previous, Scene next)
        {
            UnityAction<Scene, Scene> handler = activeSceneChanged;
            if (handler != null)
            {
                try
                {
                    handler(previous, next);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        public static Scene GetActiveScene()
        {
            return new Scene(s_ActiveHandle);
        }

        /// <summary>
        /// Only exact names are compared, and the first match in s_Scenes wins. Unity also accepts
        /// a scene path here.
        /// </summary>
        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData data in s_Scenes)
            {
                if (data.name == name)
                {
                    return new Scene(data.handle);
                }
            }
            return new Scene(0);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            EngineStandIn.RequestSceneLoad(sceneName, -1, mode, null);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            EngineStandIn.RequestSceneLoad(null, sceneBuildIndex, mode, null);
        }

        public static Scene LoadScene(string sceneName, LoadSceneParameters parameters)
        {
            LoadScene(sceneName, parameters.loadSceneMode);
            // Unity returns the Scene that is being loaded; this stub always returns handle 0, for
            // which GetData finds no scene data.
            return new Scene(0);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            EngineStandIn.RequestSceneLoad(sceneName, -1, mode, op);
            return op;
        }
    }
}
