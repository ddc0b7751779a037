/*
 * Keeps the et cetera door in the corridor with no behaviour while the formula is being worked on,
 * until the colour key monocle quest is completed.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_EtCeteraDoor_BusyWithMathFormula_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_EtCeteraDoor_WaitingForMathFormula_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA4_FindColorKeyMonocle); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
