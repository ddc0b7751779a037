// Stand-in for Poly2Tri's TriangulationPoint: a 2D point of a shape to triangulate.
namespace Poly2Tri
{
    public class TriangulationPoint
    {
        public double X;
        public double Y;

        public TriangulationPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
