/*
 * Places Frog Kendrick playing music in the Calypso bar spawn of Port Aquas with no behaviour
 * until act 5.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_FrogKendrick_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_FrogKendrick_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "FrogKendrickCalypsoBarPlayingMusicSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
}
