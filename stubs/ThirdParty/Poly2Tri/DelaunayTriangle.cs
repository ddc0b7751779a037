// Stand-in for Poly2Tri's DelaunayTriangle: a triangle of three TriangulationPoints.
namespace Poly2Tri
{
    public class DelaunayTriangle
    {
    }
}
