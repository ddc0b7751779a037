using UnityEngine;

/// <summary>
/// Delegates used by the A* Pathfinding Project for paths, nodes, graphs, scans and progress.
/// </summary>
public delegate Vector3[] GetNextTargetDelegate(Pathfinding.Path p, Vector3 currentPosition);
public delegate void NodeDelegate(Pathfinding.GraphNode node);
public delegate void OnGraphDelegate(Pathfinding.NavGraph graph);
public delegate void OnPathDelegate(Pathfinding.Path p);
public delegate void OnScanDelegate(AstarPath script);
public delegate void OnScanStatus(Pathfinding.Progress progress);

public enum ConnectionType
{
	Connection,
	ModifyNode,
}

/// <summary>
/// Value the graph debug view colors nodes by.
/// </summary>
public enum GraphDebugMode
{
	Areas,
	G,
	H,
	F,
	Penalty,
	Connections,
	Tags,
}

/// <summary>
/// Thread on which graph updates run.
/// </summary>
public enum GraphUpdateThreading
{
	UnityThread,
	SeparateThread,
	SeparateAndUnityInit,
}

/// <summary>
/// Distance estimate used by path search; None turns it off.
/// </summary>
public enum Heuristic
{
	Manhattan,
	DiagonalManhattan,
	Euclidean,
	None,
}

/// <summary>
/// Result of a path search; Partial means only part of the path was found.
/// </summary>
public enum PathCompleteState
{
	NotCalculated,
	Error,
	Complete,
	Partial,
}

public enum PathLog
{
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors,
}

/// <summary>
/// Stages a path request passes through, in order.
/// </summary>
public enum PathState
{
	Created,
	PathQueue,
	Processing,
	ReturnQueue,
	Returned,
}
