/*
 * At the start of act 4, runs the SpeurneusNotThere behaviour on the corridor's et cetera door
 * until the mathematical formula quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_EtCeteraDoor_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_EtCeteraDoor_BusyWithMathFormula_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA4_FindMathematicalFormula); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.CurrentBehaviour = "SBA_EtCeteraDoor_SpeurneusNotThere";
	}
}
