/*
 * Places Gorilla Gaston idle on the cosmic mountain with no behaviour until the story's current
 * act reaches 5.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_GorillaGaston_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_GorillaGaston_Start5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "GorillaGastonIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
