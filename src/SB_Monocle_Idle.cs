/*
 * Keeps Monocle wandering: at init, and each time the controller stops moving, a new random path
 * is built from the current position with cost limit maxLength and then walked.
 */
using UnityEngine;
using Pathfinding;

[RequireComponent(typeof(NPCController))]
public class SB_Monocle_Idle : StoryBehaviour
{
	private Path path;
	protected override bool PreLoadOneliners { get { return true; } }
	private int maxLength = 20000;

	protected override void DoInit ()
	{
		OnStoppedMoving();

		actorOneliners.enabled = true;
	}

	void OnStoppedMoving()
	{
		// Create a path with a certain cost
		path = RandomPath.Construct(transform.position, maxLength, null);

		controller.FindAndWalkOnPath(path);
	}
}
