/*
 * Data-only record holding nverts, two int vertex arrays, reg and area.
 */
using Pathfinding.Util;

namespace Pathfinding.Voxels {
	public struct VoxelContour {
		public int nverts;
		public int[] verts;
		public int[] rverts;
		public int reg;
		public int area;
	}
}
