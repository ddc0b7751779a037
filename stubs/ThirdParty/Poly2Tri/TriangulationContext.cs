// Stand-in for Poly2Tri's TriangulationContext: the working state of one triangulation, its points and triangles.
using System.Collections.Generic;

namespace Poly2Tri
{
    public abstract class TriangulationContext
    {
        public readonly List<TriangulationPoint> Points = new List<TriangulationPoint>();
        public readonly List<DelaunayTriangle> Triangles = new List<DelaunayTriangle>();
    }
}
