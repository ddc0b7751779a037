using UnityEngine;
using UnityEngine.SceneManagement;

namespace Lornevel
{
    /// <summary>
    /// One instance of a component for the whole game. Instance takes the component that already
    /// exists (one in the loaded UI prefab, for example), and only when there is none creates a
    /// GameObject named after the type with the component on it. The instance's root object is kept
    /// across scene loads, and Init runs once for it, before any other caller gets it. When the held
    /// instance has been destroyed, the next call looks again. After the application has begun to
    /// quit, Instance is null, so no object is created while the game shuts down (until a scene is
    /// loaded again).
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;
        private static bool applicationIsQuitting;

        private bool isInitialized;

        public static T Instance
        {
            get
            {
                if (applicationIsQuitting)
                {
                    return null;
                }
                if (instance == null)
                {
                    T found = FindObjectOfType<T>();
                    if (found == null)
                    {
                        // AddComponent runs Awake, which already claims the new component.
                        var singletonObject = new GameObject(typeof(T).Name);
                        found = singletonObject.AddComponent<T>();
                    }
                    Claim(found);
                }
                return instance;
            }
        }

        /// <summary>
        /// Called once on the instance when it becomes the singleton.
        /// </summary>
        public virtual void Init()
        {
        }

        /// <summary>
        /// Does nothing itself: calling it through Instance makes sure the singleton exists and has
        /// run Init.
        /// </summary>
        public void Touch()
        {
        }

        private void Awake()
        {
            if (instance == null)
            {
                Claim(this as T);
            }
        }

        private void OnApplicationQuit()
        {
            applicationIsQuitting = true;
        }

        private static void OnApplicationQuitting()
        {
            applicationIsQuitting = true;
        }

        /// <summary>
        /// A scene is only loaded while the game runs, so a load (after the engine was started again)
        /// ends the quitting state.
        /// </summary>
        private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            applicationIsQuitting = false;
        }

        private static void Claim(T component)
        {
            if (component == null)
            {
                return;
            }
            // The instance is set before Init runs, so Init (and whatever it calls) gets this
            // instance through Instance instead of creating a second one.
            instance = component;
            // Subscribed for each new instance (removing first, so only once), so the subscriptions
            // are back after the engine has dropped its event handlers (a restart).
            Application.quitting -= OnApplicationQuitting;
            Application.quitting += OnApplicationQuitting;
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
            DontDestroyOnLoad(component.transform.root.gameObject);
            var singleton = component as MonoSingleton<T>;
            if (singleton != null && !singleton.isInitialized)
            {
                singleton.isInitialized = true;
                singleton.Init();
            }
        }
    }
}
