// Stand-in for the Unity engine: UnityEvent without arguments.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void Invoke()
        {
            InvokePersistent(new object[0]);
            foreach (Delegate d in Snapshot())
            {
                ((UnityAction)d)();
            }
        }
    }
}
