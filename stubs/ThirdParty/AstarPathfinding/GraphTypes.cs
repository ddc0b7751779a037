// Stand-in for the A* Pathfinding Project's graph types (NavGraph, GraphHitInfo, GraphUpdateObject, Progress), which the stand-in never fills.
using UnityEngine;

namespace Pathfinding
{
    public abstract class NavGraph
    {
        public string name;
    }

    /// <summary>Where a linecast on a graph stopped.</summary>
    public struct GraphHitInfo
    {
    }

    /// <summary>An area of the graphs to update.</summary>
    public class GraphUpdateObject
    {
    }

    /// <summary>How far a scan has come.</summary>
    public struct Progress
    {
        public float progress;
        public string description;
    }
}
