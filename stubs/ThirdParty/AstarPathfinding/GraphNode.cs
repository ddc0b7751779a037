// Stand-in for the A* Pathfinding Project's GraphNode: one node of a path, with its position.
namespace Pathfinding
{
    public abstract class GraphNode
    {
        public Int3 position;
    }

    /// <summary>A node at one point of a straight path; the stand-in has no graphs to take nodes from.</summary>
    internal sealed class PathPointNode : GraphNode
    {
        public PathPointNode(Int3 position)
        {
            this.position = position;
        }
    }
}
