/*
 * Places the hop hamster at the statue spawn in the village scene with a default behaviour: a
 * click plays one dialog, and using the broken hand item plays another. Finishing that item dialog
 * marks the loader ready. SetNextStoryState then stores the arm-help loader name and saves the
 * state.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_HopHamster_UseIconHand_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	/// <summary>
	/// Sibold's repair-statue loader becomes active on this same finished dialog, so both actors
	/// move on from one event.
	/// </summary>
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HopUseIconHand); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		Actor.State.SpawnPoint = "HopHamsterStatueSpawn";

		var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
 		behaviourParameters.UseIconItem = ActorId.HandSpybondBroken;
		behaviourParameters.OnClickDialog = DialogNames.QA2_HopGeeftMissieStandbeeld;
		behaviourParameters.OnItemDialog = DialogNames.QA2_HopUseIconHand;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_HopHamster_NeedHelpWithArm_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
