// Stand-in for the Unity engine: AxisEventData (a move event).
namespace UnityEngine.EventSystems
{
    public enum MoveDirection { Left, Up, Right, Down, None }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem) { moveDir = MoveDirection.None; }

        public MoveDirection moveDir { get; set; }
    }
}
