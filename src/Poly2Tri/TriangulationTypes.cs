/*
 * Declares triangulation enums and the Triangulatable contract. An implementer exposes its points,
 * triangles and mode, is prepared with a TriangulationContext, and has triangles added to it or
 * cleared from it.
 */
using System.Collections.Generic;

namespace Poly2Tri {
	public enum Orientation {
		CW,
		CCW,
		Collinear,
	}

	public interface Triangulatable {
		void Prepare (TriangulationContext tcx);

		IList<TriangulationPoint> Points { get; }

		IList<DelaunayTriangle> Triangles { get; }

		void AddTriangle (DelaunayTriangle t);
		void AddTriangles (IEnumerable<DelaunayTriangle> list);
		void ClearTriangles ();

		TriangulationMode TriangulationMode { get; }
	}

	public enum TriangulationAlgorithm {
		DTSweep,
	}

	public enum TriangulationMode {
		Unconstrained,
		Constrained,
		Polygon,
	}
}
