/*
 * A GraphUpdateScene that can clone itself. CopyTo adds a new instance of this component to
 * another GameObject, copies every graph-update setting across, and returns it. The points array
 * is assigned by reference, so both components share one array.
 */
using Pathfinding;
using UnityEngine;

public class SpawnPointAstarUpdate : GraphUpdateScene, IClonableBehaviour {

	public MonoBehaviour CopyTo(GameObject obj){
		SpawnPointAstarUpdate modifier = obj.AddComponent<SpawnPointAstarUpdate>();
		modifier.points = points;
		modifier.convex = convex;
		modifier.minBoundsHeight = minBoundsHeight;
		modifier.penaltyDelta = penaltyDelta;
		modifier.modifyWalkability = modifyWalkability;
		modifier.setWalkability = setWalkability;
		modifier.applyOnStart = applyOnStart;
		modifier.applyOnScan = applyOnScan;
		modifier.useWorldSpace = useWorldSpace;
		modifier.updatePhysics = updatePhysics;
		modifier.resetPenaltyOnPhysics = resetPenaltyOnPhysics;
		modifier.updateErosion = updateErosion;
		modifier.lockToY = lockToY;
		modifier.lockToYValue = lockToYValue;
		modifier.modifyTag = modifyTag;
		modifier.setTag = setTag;
		return modifier;
	}
	
}
