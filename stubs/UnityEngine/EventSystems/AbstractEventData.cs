// Stand-in for the Unity engine: AbstractEventData (the "used" flag of an event).
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual void Use() { m_Used = true; }
    }
}
