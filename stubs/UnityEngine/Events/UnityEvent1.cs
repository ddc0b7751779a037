// Stand-in for the Unity engine: UnityEvent with one argument.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (Delegate d in Snapshot())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}
