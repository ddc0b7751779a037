// Stand-in for the Unity engine: ImageEffectOpaque, renders an image effect before transparent geometry (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ImageEffectOpaque : Attribute
    {
    }
}
