/*
 * Declares shared vocabulary for graphs: collision shapes, node callback delegates, heuristic
 * modes, grid neighbour counts and ray directions, plus interfaces for navmesh vertex and tile
 * lookup, path modifiers, linecasts and area updates. These declarations hold no state or logic of
 * their own; implementers supply all behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	/// <summary>Shape used when checking for collisions</summary>
	public enum ColliderType {
		Sphere,
		Capsule,
		Ray,
	}

	public delegate void GraphNodeDelegate (GraphNode node);

	/// <summary>
	/// Unlike GraphNodeDelegate, this returns a bool to the caller for each node it is given.
	/// </summary>
	public delegate bool GraphNodeDelegateCancelable (GraphNode node);

	public enum HeuristicOptimizationMode {
		None,
		Random,
		RandomSpreadOut,
		Custom,
	}

	public interface INavmesh {
		void GetNodes (GraphNodeDelegateCancelable del);
	}

	public interface INavmeshHolder {
		Int3 GetVertex (int i);
		int GetVertexArrayIndex (int index);
		void GetTileCoordinates (int tileIndex, out int x, out int z);
	}

	public interface IPathModifier {
		int Order { get; }

		void Apply (Path p);
		void PreProcess (Path p);
	}

	public interface IRaycastableGraph {
		/// <summary>
		/// Each further overload adds one more parameter: a starting node hint, then a hit-info
		/// output, then a list that receives the traced nodes.
		/// </summary>
		bool Linecast (Vector3 start, Vector3 end);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
		bool Linecast (Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
	}

	public interface IUpdatableGraph {
		void UpdateArea (GraphUpdateObject o);
		void UpdateAreaInit (GraphUpdateObject o);
		GraphUpdateThreading CanUpdateAsync (GraphUpdateObject o);
	}

	/// <summary>Number of neighbours for a single grid node</summary>
	public enum NumNeighbours {
		Four,
		Eight,
		Six,
	}

	/// <summary>Direction in which rays are cast</summary>
	public enum RayDirection {
		Up,
		Down,
		Both,
	}
}
