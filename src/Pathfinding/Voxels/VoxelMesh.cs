/*
 * Data-only record pairing an Int3 vertex array with an int array, tris.
 */
using Pathfinding.Util;

namespace Pathfinding.Voxels {
	public struct VoxelMesh {
		public Int3[] verts;
		public int[] tris;
	}
}
