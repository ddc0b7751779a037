// Stand-in for the Unity engine: Coroutine, a running coroutine (its state is kept by the frame driver).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;
        internal int m_WaitFrame;
        internal long m_WaitSerial;
        internal float m_WaitUntilTime;
        internal bool m_Running;

        internal Coroutine()
        {
        }
    }
}
