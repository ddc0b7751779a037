/*
 * Keeps Balthasar in the Q office waiting for the infrared lens. Clicking him plays a hint dialog.
 * Using the lens on him plays another dialog, removes the lens and meets the MadeGlass condition
 * of the far-away glass quest.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_WaitingForLens_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Balthasar_CompletedMakeFarAwayGlass_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA4_MakeFarAwayGlass); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "BalthasarMadameQWorkingSpawn";

		DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		p.UseIconItem = ActorId.InfraredLens;
		p.OnClickDialog = DialogNames.AA4_BalthasarOnClickInfraredLens;
		p.OnItemDialog = DialogNames.AA4_BalthasarUseIconInfraredLens;

		p.ActionsOnItem.AddItemToRemove(ActorId.InfraredLens);
		// Meeting this condition is what IsReadyForNextBehaviour waits for, through the quest's
		// completion.
		p.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_MakeFarAwayGlass, QuestConditions.AA4_MakeFarAwayGlass.MadeGlass);

		p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

		// This behaviour adds the one-liner and the telescope switch after the lens is used.
		Actor.State.CurrentBehaviour = "SBA_Balthasar_WaitingForLens";
	}
}
