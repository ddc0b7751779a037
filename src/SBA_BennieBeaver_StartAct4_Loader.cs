/*
 * Places Bennie Beaver idle by the cosmic mountain waterfall with no behaviour until the story's
 * current act is 5 or later.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BennieBeaver_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_BennieBeaver_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "BeaverWaterfallIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
