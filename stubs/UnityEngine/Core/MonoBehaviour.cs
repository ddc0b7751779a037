// Stand-in for the Unity engine: MonoBehaviour, the base of scripts (coroutines, Invoke, print).
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Lifecycle state kept by the frame driver.
        internal bool m_Started;
        internal bool m_StartQueued;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineStandIn.StartCoroutineOn(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = EngineStandIn.CallCoroutineMethod(this, methodName, value);
            if (routine == null)
            {
                return null;
            }
            return EngineStandIn.StartCoroutineOn(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineStandIn.StopCoroutineOn(this, routine, null, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineStandIn.StopCoroutineOn(this, null, routine, null);
        }

        public void StopCoroutine(string methodName)
        {
            EngineStandIn.StopCoroutineOn(this, null, null, methodName);
        }

        public void StopAllCoroutines()
        {
            EngineStandIn.StopAllCoroutinesOn(this);
        }

        public void Invoke(string methodName, float time)
        {
            EngineStandIn.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineStandIn.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            EngineStandIn.CancelInvokes(this, methodName);
        }
    }
}
