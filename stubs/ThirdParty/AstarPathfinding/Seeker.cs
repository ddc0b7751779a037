// Stand-in for the A* Pathfinding Project's Seeker: takes path requests and answers each one frame later through its callback, with a straight path.
using UnityEngine;

namespace Pathfinding
{
    public class Seeker : MonoBehaviour
    {
        public StartEndModifier startEndModifier = new StartEndModifier();

        private Path pending;
        private OnPathDelegate pendingCallback;

        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            return StartPath(ABPath.Construct(start, end), callback);
        }

        /// <summary>
        /// Queues p; a request still waiting is dropped without a callback. The callback given here,
        /// or else the path's own, is called on the next frame.
        /// </summary>
        public Path StartPath(Path p, OnPathDelegate callback = null)
        {
            pending = p;
            pendingCallback = callback ?? p.callback;
            return p;
        }

        private void Update()
        {
            if (pending == null)
            {
                return;
            }
            Path p = pending;
            OnPathDelegate callback = pendingCallback;
            pending = null;
            pendingCallback = null;
            p.Calculate();
            if (callback != null)
            {
                callback(p);
            }
        }
    }
}
