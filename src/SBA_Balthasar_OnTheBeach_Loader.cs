/*
 * Puts Balthasar, tired and without a behaviour, at the cosmic mountain beach until the
 * save-Balthasar quest is assigned, then moves to waiting for oxibells.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_OnTheBeach_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Balthasar_WaitingForSecondPortionOxibells_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA4_SaveBalthasar); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "BalthasarBeachTiredSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

}
