// Stand-in for the Unity engine: SerializeField, marks a private field as serialized.
using System;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute
    {
    }
}
