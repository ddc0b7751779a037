// Stand-in for the Unity engine: Touch and its enums.
namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }

    /// <summary>
    /// Carries only five of Unity's Touch properties; tapCount, deltaTime, pressure and radius are
    /// absent here.
    /// </summary>
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
    }
}
