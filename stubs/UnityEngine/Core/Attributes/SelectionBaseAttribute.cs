// Stand-in for the Unity engine: SelectionBase, marks an object as the selection base in the scene view.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class SelectionBaseAttribute : Attribute
    {
    }
}
