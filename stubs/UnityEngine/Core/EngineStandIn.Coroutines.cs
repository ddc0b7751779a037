// Stand-in for the Unity engine: the frame driver's coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineStandIn
    {
        private enum Phase
        {
            FixedUpdate,
            Update,
            EndOfFrame
        }

        private sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float repeatRate;
            public bool cancelled;
        }

        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static long s_YieldSerial;

        internal static Coroutine StartCoroutineOn(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (owner.m_Destroyed || (object)owner.m_GameObject == null || !owner.m_GameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + ((object)owner.m_GameObject != null ? owner.m_GameObject.name : "?") + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Routine = routine;
            co.m_MethodName = methodName;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
            co.m_Wait = null;
        }

        // Runs the coroutine until it waits for something or ends.
        private static void Step(Coroutine co)
        {
            if (co.m_Running)
            {
                return;
            }
            co.m_Running = true;
            try
            {
                while (!co.m_Done)
                {
                    if (co.m_Stack.Count == 0)
                    {
                        Finish(co);
                        co.m_Running = false;
                        ResumeWaiters(co);
                        break;
                    }
                    IEnumerator top = co.m_Stack.Peek();
                    bool moved;
                    try
                    {
                        moved = top.MoveNext();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        Finish(co);
                        break;
                    }
                    if (co.m_Done)
                    {
                        break;
                    }
                    if (!moved)
                    {
                        co.m_Stack.Pop();
                        continue;
                    }
                    object yielded = top.Current;
                    IEnumerator nested = yielded as IEnumerator;
                    if (nested != null && !(yielded is CustomYieldInstruction))
                    {
                        co.m_Stack.Push(nested);
                        continue;
                    }
                    co.m_Wait = yielded;
                    co.m_WaitFrame = Time.frameCount;
                    co.m_WaitSerial = ++s_YieldSerial;
                    WaitForSeconds seconds = yielded as WaitForSeconds;
                    if (seconds != null)
                    {
                        co.m_WaitUntilTime = Time.time + seconds.m_Seconds;
                    }
                    break;
                }
            }
            finally
            {
                co.m_Running = false;
            }
        }

        // A coroutine that ended on its own: those that wait for it go on at once, as in Unity.
        private static void ResumeWaiters(Coroutine finished)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (!co.m_Done && !co.m_Running && ReferenceEquals(co.m_Wait, finished))
                {
                    Step(co);
                }
            }
        }

        private static bool IsReady(Coroutine co, Phase phase)
        {
            object wait = co.m_Wait;
            if (wait is WaitForEndOfFrame)
            {
                return phase == Phase.EndOfFrame;
            }
            if (wait is WaitForFixedUpdate)
            {
                return phase == Phase.FixedUpdate;
            }
            if (phase != Phase.Update)
            {
                return false;
            }
            if (wait is Coroutine)
            {
                return ((Coroutine)wait).m_Done;
            }
            if (wait is AsyncOperation)
            {
                return ((AsyncOperation)wait).isDone;
            }
            if (Time.frameCount <= co.m_WaitFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= co.m_WaitUntilTime;
            }
            CustomYieldInstruction custom = wait as CustomYieldInstruction;
            if (custom != null)
            {
                try
                {
                    return !custom.keepWaiting;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return false;
                }
            }
            return true;
        }

        private static void RunCoroutines(Phase phase)
        {
            long serialAtStart = s_YieldSerial;
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done)
                {
                    continue;
                }
                MonoBehaviour owner = co.m_Owner;
                if (owner.m_Destroyed || (object)owner.m_GameObject == null || !owner.m_GameObject.IsLive)
                {
                    Finish(co);
                    continue;
                }
                if (co.m_WaitSerial > serialAtStart)
                {
                    continue;
                }
                if (IsReady(co, phase) && !co.m_Done)
                {
                    Step(co);
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutineOn(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || !ReferenceEquals(co.m_Owner, owner))
                {
                    continue;
                }
                if ((routine != null && ReferenceEquals(co.m_Routine, routine))
                    || ((object)coroutine != null && ReferenceEquals(co, coroutine))
                    || (methodName != null && co.m_MethodName == methodName))
                {
                    Finish(co);
                }
            }
        }

        internal static void StopAllCoroutinesOn(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (!co.m_Done && ReferenceEquals(co.m_Owner, owner))
                {
                    Finish(co);
                }
            }
        }

        // Invoke

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time, float repeatRate)
        {
            if (string.IsNullOrEmpty(methodName))
            {
                return;
            }
            if (FindReceiver(target.GetType(), methodName, false) == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            InvokeEntry entry = new InvokeEntry();
            entry.target = target;
            entry.method = methodName;
            entry.time = Time.time + Math.Max(0f, time);
            entry.repeatRate = repeatRate;
            s_Invokes.Add(entry);
        }

        internal static void CancelInvokes(MonoBehaviour target, string methodName)
        {
            foreach (InvokeEntry entry in s_Invokes)
            {
                if (ReferenceEquals(entry.target, target) && (methodName == null || entry.method == methodName))
                {
                    entry.cancelled = true;
                }
            }
            s_Invokes.RemoveAll(e => e.cancelled);
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry entry in s_Invokes.ToArray())
            {
                if (entry.cancelled)
                {
                    continue;
                }
                if (entry.target.m_Destroyed)
                {
                    entry.cancelled = true;
                    continue;
                }
                if (Time.time < entry.time)
                {
                    continue;
                }
                if (entry.repeatRate > 0f)
                {
                    entry.time += entry.repeatRate;
                    if (entry.time < Time.time)
                    {
                        entry.time = Time.time + entry.repeatRate;
                    }
                }
                else if (entry.repeatRate == 0f)
                {
                    entry.time = Time.time + Time.deltaTime;
                }
                else
                {
                    entry.cancelled = true;
                }
                MethodInfo method = FindReceiver(entry.target.GetType(), entry.method, false);
                if (method != null)
                {
                    Call(method, entry.target, MakeArgs(method, null));
                }
            }
            s_Invokes.RemoveAll(e => e.cancelled);
        }
    }
}
