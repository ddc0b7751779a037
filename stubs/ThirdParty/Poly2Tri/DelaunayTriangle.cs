// Stand-in for Poly2Tri's DelaunayTriangle: a triangle of three TriangulationPoints.
namespace Poly2Tri
{
    public class DelaunayTriangle
    {
        public readonly TriangulationPoint[] Points = new TriangulationPoint[3];

        public DelaunayTriangle(TriangulationPoint p1, TriangulationPoint p2, TriangulationPoint p3)
        {
            Points[0] = p1;
            Points[1] = p2;
            Points[2] = p3;
        }
    }
}
