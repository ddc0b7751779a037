// Stand-in for the A* Pathfinding Project's GraphUpdateScene: holds the settings of an area that changes the graphs when applied.
using UnityEngine;

namespace Pathfinding
{
    public class GraphUpdateScene : MonoBehaviour
    {
        public Vector3[] points;
        public bool convex = true;
        public float minBoundsHeight = 1f;
        public int penaltyDelta;
        public bool modifyWalkability;
        public bool setWalkability;
        public bool applyOnStart = true;
        public bool applyOnScan = true;
        public bool useWorldSpace;
        public bool updatePhysics;
        public bool resetPenaltyOnPhysics = true;
        public bool updateErosion = true;
        public bool lockToY;
        public float lockToYValue;
        public bool modifyTag;
        public int setTag;

        /// <summary>Applies the area to the graphs. The stand-in has no graphs, so nothing changes.</summary>
        public void Apply()
        {
        }
    }
}
