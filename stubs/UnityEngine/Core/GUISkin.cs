// Stand-in for the Unity engine: GUISkin, the look of the immediate-mode GUI (kept as an asset, nothing drawn).
using System;

namespace UnityEngine
{
    [Serializable]
    public sealed class GUISkin : ScriptableObject
    {
    }
}
