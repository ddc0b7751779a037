/*
 * Holds a set of path-smoothing settings. Apply copies them onto a SimpleSmoothModifier,
 * overwriting each matching field on that modifier.
 */
using Pathfinding;
using UnityEngine;

public class SimpleSmoothModParams {

	public SimpleSmoothModifier.SmoothType smoothType;
	public int subdivisions = 2;
	public int iterations = 2;

	public float strength = 0.5F;
	public bool uniformLength = true;
	public float maxSegmentLength = 2;
	public float bezierTangentLength = 0.4F;
	

	public float offset = 0.2F;
	
	
	public void Apply ( SimpleSmoothModifier mod ) {
		
		
		mod.smoothType = smoothType;
		mod.subdivisions = subdivisions;
		mod.iterations = iterations;
		mod.strength = strength;
		mod.uniformLength = uniformLength;
		mod.maxSegmentLength = maxSegmentLength;
		mod.bezierTangentLength = bezierTangentLength;
		mod.offset = offset;
		 
	}

}
