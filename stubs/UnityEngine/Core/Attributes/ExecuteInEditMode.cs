// Stand-in for the Unity engine: ExecuteInEditMode, makes a script run in the editor too (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
