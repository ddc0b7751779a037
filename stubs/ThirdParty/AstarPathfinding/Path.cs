// Stand-in for the A* Pathfinding Project's Path: the result of a path request, a list of points to walk.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public abstract class Path
    {
        /// <summary>The points to walk, start first.</summary>
        public List<Vector3> vectorPath = new List<Vector3>();

        /// <summary>The nodes of the path, one for each point of vectorPath.</summary>
        public List<GraphNode> path = new List<GraphNode>();

        /// <summary>True when no path could be found.</summary>
        public bool error;

        public OnPathDelegate callback;

        /// <summary>Marks the path as in use by o; each Claim is matched by a Release.</summary>
        public void Claim(object o)
        {
        }

        public void Release(object o)
        {
        }

        /// <summary>Fills vectorPath and path. No graphs exist, so each path is a straight line.</summary>
        internal abstract void Calculate();

        protected void SetStraight(Vector3 start, Vector3 end)
        {
            vectorPath = new List<Vector3> { start, end };
            path = new List<GraphNode> { new PathPointNode((Int3)start), new PathPointNode((Int3)end) };
            error = false;
        }
    }
}
