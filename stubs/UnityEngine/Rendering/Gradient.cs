// Stand-in for the Unity engine: Gradient (colour and alpha keys, evaluated linearly).
using System;

namespace UnityEngine
{

    [Serializable]
    public class Gradient
    {
    }
}
