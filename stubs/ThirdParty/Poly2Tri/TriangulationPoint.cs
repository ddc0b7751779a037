// Stand-in for Poly2Tri's TriangulationPoint: a 2D point of a shape to triangulate.
namespace Poly2Tri
{
    public class TriangulationPoint
    {
    }
}
