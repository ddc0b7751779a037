// Stand-in for the Unity engine: the frame driver that plays the engine's part (not Unity API; the start program and tests call it).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs the engine's frames. Public API (not Unity's): RunFrame, RunFrames, RunUntil, FrameStep, PaceToRealTime,
    /// Reset, Quit, IsQuitting, RegisterScene, BeginAssetCreation, RunOnMainThread. Other parts of the stand-in add their own partial files
    /// (input: Click/Drag/Type) and may implement the partial method ResetOtherParts to clear their state on Reset.
    /// </summary>
    public static partial class EngineStandIn
    {
        private static float s_FrameStep = 1f / 30f;
        private static bool s_Quitting;
        private static bool s_QuitAsked;
        private static int s_AssetDepth;
        internal static int s_CreationSceneOverride;
        internal static bool s_InFrame;

        private static readonly Queue<Action> s_MainThreadQueue = new Queue<Action>();
        private static readonly System.Diagnostics.Stopwatch s_PaceClock = new System.Diagnostics.Stopwatch();

        private static readonly Dictionary<string, Action<Scene>> s_SceneBuilders = new Dictionary<string, Action<Scene>>();
        private static readonly List<string> s_BuildScenes = new List<string>();

        /// <summary>
        /// When true, RunFrame waits so that frames don't run faster than FrameStep of real time (for runs that
        /// talk to a server). Default false: frames run as fast as they can.
        /// </summary>
        public static bool PaceToRealTime { get; set; }

        /// <summary>Runs an action on the thread that runs the frames, at the start of the next frame (any thread may call it).</summary>
        public static void RunOnMainThread(Action action)
        {
            if (action == null)
            {
                return;
            }
            lock (s_MainThreadQueue)
            {
                s_MainThreadQueue.Enqueue(action);
            }
        }

        private static int s_MainThreadId;

        // The thread that runs the frames (any thread until the first frame ran).
        internal static bool IsMainThread
        {
            get { return s_MainThreadId == 0 || s_MainThreadId == Environment.CurrentManagedThreadId; }
        }

        private static void RunMainThreadQueue()
        {
            while (true)
            {
                Action action;
                lock (s_MainThreadQueue)
                {
                    if (s_MainThreadQueue.Count == 0)
                    {
                        return;
                    }
                    action = s_MainThreadQueue.Dequeue();
                }
                Guard(action);
            }
        }

        private static void Pace()
        {
            if (!PaceToRealTime)
            {
                s_PaceClock.Reset();
                return;
            }
            if (s_PaceClock.IsRunning)
            {
                double wait = s_FrameStep * 1000.0 - s_PaceClock.Elapsed.TotalMilliseconds;
                if (wait > 0)
                {
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(wait));
                }
            }
            s_PaceClock.Restart();
        }

        /// <summary>True once Quit ran (Application.Quit runs it at the end of the frame that asked for it, or of the next frame when asked between frames).</summary>
        public static bool IsQuitting
        {
            get { return s_Quitting; }
        }

        /// <summary>
        /// Makes a scene loadable with content: when SceneManager loads <paramref name="name"/>, the new scene is
        /// made and <paramref name="build"/> runs with it as the target of every new GameObject. Scenes get build
        /// indices in the order they are registered. A scene without a builder loads empty.
        /// </summary>
        public static void RegisterScene(string name, Action<Scene> build)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("scene name");
            }
            s_SceneBuilders[name] = build;
            if (!s_BuildScenes.Contains(name))
            {
                s_BuildScenes.Add(name);
            }
        }

        /// <summary>
        /// While the returned scope is open, every new GameObject is an asset (a prefab): it lives in no scene,
        /// gets no messages and is not found by Find; Instantiate makes live copies of it.
        /// </summary>
        public static IDisposable BeginAssetCreation()
        {
            s_AssetDepth++;
            return new AssetScope();
        }

        private sealed class AssetScope : IDisposable
        {
            private bool m_Disposed;

            public void Dispose()
            {
                if (!m_Disposed)
                {
                    m_Disposed = true;
                    s_AssetDepth--;
                }
            }
        }

        internal static bool CreatingAssets
        {
            get { return s_AssetDepth > 0; }
        }

        internal static int CreationSceneHandle
        {
            get { return s_CreationSceneOverride != 0 ? s_CreationSceneOverride : SceneManager.GetActiveScene().handle; }
        }

        /// <summary>
        /// One frame at the fixed step: Time advances, pending scene loads, pending Start, FixedUpdate,
        /// Update, Invoke, coroutines, LateUpdate, the destroy queue, end-of-frame coroutines, then a quit that Application.Quit asked for.
        /// </summary>
        public static void RunFrame()
        {
            if (s_InFrame)
            {
                throw new InvalidOperationException("RunFrame called from inside a frame");
            }
            Pace();
            s_MainThreadId = Environment.CurrentManagedThreadId;
            s_InFrame = true;
            try
            {
                Time.Advance(s_FrameStep);
                RunMainThreadQueue();
                ProcessSceneLoads();
                RunPendingStarts();

                Time.s_InFixedTimeStep = true;
                try
                {
                    CallOnAll("FixedUpdate");
                    RunCoroutines(Phase.FixedUpdate);
                }
                finally
                {
                    Time.s_InFixedTimeStep = false;
                }

                CallOnAll("Update");
                UpdateEngineComponents();
                RunInvokes();
                RunCoroutines(Phase.Update);
                RunPendingStarts();
                CallOnAll("LateUpdate");
                ProcessDestroyQueue();
                RunCoroutines(Phase.EndOfFrame);
                ProcessDestroyQueue();
                if (s_QuitAsked)
                {
                    s_QuitAsked = false;
                    Quit();
                }
            }
            finally
            {
                s_InFrame = false;
            }
        }

        /// <summary>Runs <paramref name="n"/> frames.</summary>
        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                RunFrame();
            }
        }

        /// <summary>Runs frames until <paramref name="cond"/> is true (checked before each frame); false if maxFrames ran out.</summary>
        public static bool RunUntil(Func<bool> cond, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond())
                {
                    return true;
                }
                RunFrame();
            }
            return cond();
        }

        /// <summary>
        /// Destroys every object (OnDisable/OnDestroy sent), clears the scenes and the registered scene builders,
        /// drops the PlayerPrefs cache (reloaded from its file), resets Time, Screen, the frame step and pacing,
        /// so that tests start clean.
        /// </summary>
        public static void Reset()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (Object o in new List<Object>(Object.s_Live.Values))
            {
                GameObject go = o as GameObject;
                if ((object)go != null && !go.m_Destroyed && (object)go.m_Transform.m_Parent == null)
                {
                    roots.Add(go);
                }
            }
            foreach (GameObject root in roots)
            {
                DestroyNow(root);
            }
            foreach (Object o in new List<Object>(Object.s_Live.Values))
            {
                if (!o.m_Destroyed)
                {
                    DestroyNow(o);
                }
            }
            Object.s_Live.Clear();
            GameObject.s_All.Clear();
            s_Behaviours.Clear();
            s_EngineUpdaters.Clear();
            s_StartQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            lock (s_MainThreadQueue)
            {
                s_MainThreadQueue.Clear();
            }
            PaceToRealTime = false;
            s_AssetDepth = 0;
            s_CreationSceneOverride = 0;
            s_Quitting = false;
            s_QuitAsked = false;
            s_FrameStep = 1f / 30f;
            s_SceneBuilders.Clear();
            s_BuildScenes.Clear();
            SceneManager.ResetAll();
            Time.ResetAll();
            Screen.ResetAll();
            PlayerPrefs.ResetCache();
            Application.ResetEvents();
            ResetOtherParts();
        }

        static partial void ResetOtherParts();

        /// <summary>Application.Quit: the game quits at the end of this frame, so the code after the call still runs, as in the engine.</summary>
        internal static void QuitAfterFrame()
        {
            s_QuitAsked = true;
        }

        /// <summary>Sends OnApplicationQuit to every script, raises Application.quitting and marks the player quitting.</summary>
        public static void Quit()
        {
            if (s_Quitting)
            {
                return;
            }
            if (!Application.AskWantsToQuit())
            {
                return;
            }
            s_Quitting = true;
            Application.s_IsQuitting = true;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Destroyed && (object)mb.m_GameObject != null && !mb.m_GameObject.IsAssetObject)
                {
                    CallMessage(mb, "OnApplicationQuit");
                }
            }
            try
            {
                Application.RaiseQuitting();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
