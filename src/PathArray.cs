/*
 * Data component that holds a path, a seed, an object count, sample and generated object lists and
 * variation settings; its only logic exposes the path's nodes as an array.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof (iTweenPathX))]
[RequireComponent(typeof (LineRenderer))]
public class PathArray : MonoBehaviour
{
	public iTweenPathX path;
	public int seed;
	public int objectCount = 3; // number of object to spawn randomly along the path
	public List<GameObject> sampleArray = new List<GameObject>();
	public List<GameObject> generatedArray = new List<GameObject>();
	public int clustering = 1;
	public LineRenderer lr;
	public bool rotateAlongPath;
	public float scaleVariation;
	public float rotationalVariation;
	public float localYOffset;

	public Vector3[] pathNodes
	{
		// Builds a new array on every read.
		get { return path.nodes.ToArray(); }
	}
}
