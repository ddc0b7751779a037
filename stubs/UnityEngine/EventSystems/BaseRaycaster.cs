// Stand-in for the Unity engine: BaseRaycaster (finds what a pointer is over; nothing is hit here).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
        public virtual int sortOrderPriority { get { return int.MinValue; } }
        public virtual int renderOrderPriority { get { return int.MinValue; } }

        /// <summary>Nothing is rendered, so a raycast finds nothing.</summary>
        public virtual void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }
}
