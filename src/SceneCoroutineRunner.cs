using UnityEngine;

/// <summary>
/// Runs coroutines that belong to the current scene: the runner is an object of that scene, so its
/// coroutines stop when another scene is loaded, and the next call makes a new runner.
/// </summary>
public class SceneCoroutineRunner : MonoBehaviour
{
    private static SceneCoroutineRunner instance;

    public static SceneCoroutineRunner Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("SceneCoroutineRunner").AddComponent<SceneCoroutineRunner>();
            }
            return instance;
        }
    }
}
