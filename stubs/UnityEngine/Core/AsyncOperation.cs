// Stand-in for the Unity engine: AsyncOperation, a background operation a coroutine can wait for.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool m_IsDone;
        internal float m_Progress;
        private Action<AsyncOperation> m_Completed;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress
        {
            get { return m_IsDone ? 1f : m_Progress; }
        }

        public bool allowSceneActivation { get; set; } = true;

        // Stand-in only: marks the operation finished and raises completed. Called from another thread,
        // it is done on the thread that runs the frames, at the start of the next frame.
        internal void Complete()
        {
            if (!EngineStandIn.IsMainThread)
            {
                EngineStandIn.RunOnMainThread(Complete);
                return;
            }
            if (m_IsDone)
            {
                return;
            }
            m_Progress = 1f;
            m_IsDone = true;
            Action<AsyncOperation> handler = m_Completed;
            m_Completed = null;
            if (handler != null)
            {
                try
                {
                    handler(this);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
