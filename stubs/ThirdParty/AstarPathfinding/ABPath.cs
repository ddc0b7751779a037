// Stand-in for the A* Pathfinding Project's ABPath: a path from one point to another.
using UnityEngine;

namespace Pathfinding
{
    public class ABPath : Path
    {
        public Vector3 startPoint;
        public Vector3 endPoint;

        public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            ABPath p = new ABPath();
            p.startPoint = start;
            p.endPoint = end;
            p.callback = callback;
            return p;
        }

        internal override void Calculate()
        {
            SetStraight(startPoint, endPoint);
        }
    }
}
