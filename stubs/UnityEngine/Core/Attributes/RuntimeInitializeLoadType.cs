// Stand-in for the Unity engine: RuntimeInitializeLoadType, when a RuntimeInitializeOnLoadMethod runs.
using System;

namespace UnityEngine
{
    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad = 0,
        BeforeSceneLoad = 1
    }
}
