namespace Pathfinding.RVO {
	/// <summary>
	/// A 2D Line.
	/// Used for various geometric calculations
	/// </summary>
	public struct Line {
		/// <summary>A point on the line</summary>
		public UnityEngine.Vector2 point;

		/// <summary>A normalized direction vector along the line</summary>
		public UnityEngine.Vector2 dir;
	}
}
