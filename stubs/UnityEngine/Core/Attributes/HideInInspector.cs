// Stand-in for the Unity engine: HideInInspector, hides a field in the inspector.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute
    {
    }
}
