// Stand-in for Poly2Tri's TriangulationContext: the working state of one triangulation, its points and triangles.
using System.Collections.Generic;

namespace Poly2Tri
{
    public abstract class TriangulationContext
    {
    }
}
