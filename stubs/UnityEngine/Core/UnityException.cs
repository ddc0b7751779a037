// Stand-in for the Unity engine: UnityException, the engine's general exception.
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException()
            : base("A Unity Runtime error occurred!")
        {
        }

        public UnityException(string message)
            : base(message)
        {
        }
    }
}
