// Stand-in for the Unity engine: CreateAssetMenuAttribute, a create-asset menu entry for a ScriptableObject.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
