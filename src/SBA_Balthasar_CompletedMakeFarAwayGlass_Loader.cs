/*
 * Takes Balthasar out of every scene by emptying his scene, spawn point and behaviour. He stays
 * absent until the quest to get Micky and Kwicky home is completed.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_CompletedMakeFarAwayGlass_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Balthasar_OnTheBeach_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
