/*
 * Places Esmeralda at her Port Aquas spawn with no behaviour until the story's current act reaches
 * 5.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Esmeralda_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Esmeralda_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "EsmeraldaPortAquasSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
}
