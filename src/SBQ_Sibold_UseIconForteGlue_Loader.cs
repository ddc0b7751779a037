/*
 * Until the forte-glue dialog has finished, Sibold accepts forte glue. A click replays the repair
 * dialog. Using the glue plays the glue dialog, removes the glue and the broken hand, and gives
 * the repaired hand. After that the behaviour is cleared. Readiness waits for the later fix-crown
 * quest to be assigned, so Sibold can stay without a behaviour in between.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Sibold_UseIconForteGlue_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_SiboldUseIconFortelijm); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FixCrown); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "SiboldSpawn";
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.OnClickDialog = DialogNames.QA2_SiboldHerstelStandbeeld;
		behaviourParameters.OnItemDialog = DialogNames.QA2_SiboldUseIconFortelijm;
		behaviourParameters.UseIconItem = ActorId.ForteGlue;
		// Consumes the glue and swaps the broken hand for the repaired one in the same item
		// action.
		behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.ForteGlue);
		behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.HandSpybondBroken);
		behaviourParameters.ActionsOnItem.AddItemToGive(ActorId.HandSpybond);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Sibold_RepairCrown_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
