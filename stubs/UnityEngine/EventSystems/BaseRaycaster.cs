// Stand-in for the Unity engine: BaseRaycaster (finds what a pointer is over; nothing is hit here).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
    }
}
