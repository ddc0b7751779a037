// Stand-in for the A* Pathfinding Project's StartEndModifier: holds how a path's end points are fitted.
using System;

namespace Pathfinding
{
    [Serializable]
    public class StartEndModifier
    {
        public enum Exactness
        {
            SnapToNode,
            Original,
            ClosestOnNode,
        }

        public Exactness exactEndPoint = Exactness.ClosestOnNode;
    }
}
