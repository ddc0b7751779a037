// Stand-in for the Unity engine: UnityEvent without arguments.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void RemoveListener(UnityAction call) { RemoveDelegate(call); }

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
