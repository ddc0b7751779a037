// Stand-in for the Unity engine: ExecuteAlways, makes a script run in the editor too (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExecuteAlways : Attribute
    {
    }
}
