// Stand-in for the Unity engine: Application, the running player (platform, paths, quit, log events).
using System;
using System.IO;

namespace UnityEngine
{
    public class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public delegate void LowMemoryCallback();

        internal static bool s_IsQuitting;

        public static event LowMemoryCallback lowMemory;

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        public static event Action quitting;

        public static event Func<bool> wantsToQuit;

        public static event Action<bool> focusChanged;

        // logMessageReceivedThreaded on the logging thread; logMessageReceived on the thread that runs the
        // frames (a message logged on another thread reaches it at the start of the next frame), as in Unity.
        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            Invoke(logMessageReceivedThreaded, condition, stackTrace, type);
            if (EngineStandIn.IsMainThread)
            {
                Invoke(logMessageReceived, condition, stackTrace, type);
            }
            else
            {
                EngineStandIn.RunOnMainThread(() => Invoke(logMessageReceived, condition, stackTrace, type));
            }
        }

        private static void Invoke(LogCallback handler, string condition, string stackTrace, LogType type)
        {
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                // As in Unity, a failing log handler does not fail the code that logged.
                Console.Out.WriteLine("[Exception] in a log handler: " + e);
            }
        }

        internal static void RaiseQuitting()
        {
            Action handler = quitting;
            if (handler != null)
            {
                handler();
            }
        }

        internal static bool AskWantsToQuit()
        {
            Func<bool> handler = wantsToQuit;
            if (handler == null)
            {
                return true;
            }
            foreach (Func<bool> callback in handler.GetInvocationList())
            {
                if (!callback())
                {
                    return false;
                }
            }
            return true;
        }

        internal static void ResetEvents()
        {
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
            quitting = null;
            wantsToQuit = null;
            focusChanged = null;
            lowMemory = null;
            s_IsQuitting = false;
        }

        /// <summary>
        /// This is always WindowsPlayer, whatever machine runs it, while Unity reports the platform
        /// the player really runs on.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.WindowsPlayer; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isMobilePlatform
        {
            get { return false; }
        }

        public static string version { get; set; } = Environment.GetEnvironmentVariable("LORNEVEL_VERSION") ?? "1.0";

        public static string persistentDataPath
        {
            get
            {
                string home = Environment.GetEnvironmentVariable("LORNEVEL_HOME");
                if (string.IsNullOrEmpty(home))
                {
                    home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lornevel");
                }
                try
                {
                    Directory.CreateDirectory(home);
                }
                catch (Exception)
                {
                }
                return home;
            }
        }

        public static void Quit()
        {
            EngineStandIn.QuitAfterFrame();
        }

        /// <summary>
        /// Unity opens the URL in the system browser; this stub only logs it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>
        /// Unity checks whether the scene is in the build. Here any non-empty name gives true.
        /// </summary>
        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return !string.IsNullOrEmpty(levelName);
        }

        public static bool HasProLicense()
        {
            return false;
        }
    }
}
