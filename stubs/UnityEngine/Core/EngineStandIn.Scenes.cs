// Stand-in for the Unity engine: the frame driver's scene loading (scenes load empty unless a builder is registered).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineStandIn
    {
        internal static void RequestSceneLoad(string name, int buildIndex, LoadSceneMode mode, AsyncOperation operation)
        {
            if (name == null)
            {
                if (buildIndex < 0 || buildIndex >= s_BuildScenes.Count)
                {
                    Debug.LogError("Cannot load scene: Invalid scene name (empty string) and invalid build index " + buildIndex);
                    if (operation != null)
                    {
                        operation.Complete();
                    }
                    return;
                }
                name = s_BuildScenes[buildIndex];
            }
            else
            {
                // A name that was never registered gets build index -1 here and still loads, as an
                // empty scene. Unity instead refuses to load a scene that is not in the build
                // settings and logs an error.
                buildIndex = s_BuildScenes.IndexOf(name);
            }
            SceneManager.PendingLoad pending = new SceneManager.PendingLoad();
            pending.name = name;
            pending.buildIndex = buildIndex;
            pending.mode = mode;
            pending.operation = operation;
            pending.requestFrame = Time.frameCount;
            SceneManager.s_Pending.Add(pending);
        }

        private static void ProcessSceneLoads()
        {
            while (SceneManager.s_Pending.Count > 0)
            {
                SceneManager.PendingLoad pending = SceneManager.s_Pending[0];
                AsyncOperation operation = pending.operation;
                if (operation != null)
                {
                    // An asynchronous load here always spends its first frame only setting
                    // progress to 0.9. It activates on a later frame once allowSceneActivation is
                    // true. In Unity, the number of frames depends on the real loading work.
                    if (operation.m_Progress < 0.9f)
                    {
                        // First frame of an asynchronous load: the data is "read"; activation waits for the next frame.
                        operation.m_Progress = 0.9f;
                        return;
                    }
                    if (!operation.allowSceneActivation)
                    {
                        return;
                    }
                }
                SceneManager.s_Pending.RemoveAt(0);
                PerformSceneLoad(pending);
                if (operation != null)
                {
                    operation.Complete();
                }
            }
        }

        private static void PerformSceneLoad(SceneManager.PendingLoad pending)
        {
            if (pending.mode == LoadSceneMode.Single)
            {
                foreach (SceneManager.SceneData data in SceneManager.s_Scenes.ToArray())
                {
                    UnloadScene(data);
                }
            }
            SceneManager.SceneData loaded = SceneManager.CreateScene(pending.name, pending.buildIndex);
            Scene scene = new Scene(loaded.handle);
            if (pending.mode == LoadSceneMode.Single)
            {
                Scene previous = SceneManager.GetActiveScene();
                SceneManager.s_ActiveHandle = loaded.handle;
                Time.s_LevelLoadTime = Time.s_Time;
                SceneManager.RaiseActiveSceneChanged(previous, scene);
            }
            Action<Scene> build;
            if (s_SceneBuilders.TryGetValue(pending.name, out build) && build != null)
            {
                int previousOverride = s_CreationSceneOverride;
                s_CreationSceneOverride = loaded.handle;
                try
                {
                    build(scene);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                finally
                {
                    s_CreationSceneOverride = previousOverride;
                }
            }
            SceneManager.RaiseSceneLoaded(scene, pending.mode);
        }

        internal static void UnloadScene(SceneManager.SceneData data)
        {
            foreach (GameObject root in RootsOfScene(data.handle))
            {
                DestroyNow(root);
            }
            data.isLoaded = false;
            SceneManager.s_Scenes.Remove(data);
            if (SceneManager.s_ActiveHandle == data.handle && SceneManager.s_Scenes.Count > 0)
            {
                SceneManager.s_ActiveHandle = SceneManager.s_Scenes[0].handle;
            }
            SceneManager.RaiseSceneUnloaded(new Scene(data.handle));
        }
    }
}
