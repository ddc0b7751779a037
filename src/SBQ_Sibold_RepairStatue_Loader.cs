/*
 * Once the hop hamster's hand dialog has finished, Sibold gets a highlighted default behaviour in
 * the village. A click plays the statue-repair dialog with ForceLoader. Finishing that dialog is
 * readiness, and the forte-glue loader follows. Before the hand dialog, the behaviour is cleared.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Sibold_RepairStatue_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// Same dialog that makes the hop hamster's use-hand loader ready, so one event moves both
	/// actors on.
	/// </summary>
	protected override bool ActiveInStory { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HopUseIconHand); } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_SiboldHerstelStandbeeld); } }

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
		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = true;
		behaviourParameters.OnClickDialog = DialogNames.QA2_SiboldHerstelStandbeeld;
		behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBQ_Sibold_UseIconForteGlue_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
