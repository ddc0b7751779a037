// Stand-in for the Unity engine: ContactPoint and ContactPoint2D.
namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }
}
