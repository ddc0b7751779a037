/*
 * Keeps the bear at its intro spawn in the PlanetapieJismondi scene, waiting for a waterbag until
 * the waterbag use dialog finishes. It becomes ready for the gatekeeper loader only when that
 * dialog is done and the key origin gate quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_BearMassis_WaitingForWater_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_BearMassis_Gatekeeper_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.PA4_FindKeyOriginGate) &&
				GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BearMassisUseIconWaterbag);
		}
	}

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BearMassisUseIconWaterbag); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BearMassisIntroSpawn";

		// Once the use dialog has finished, ActiveInStory is false, so no waterbag parameters are
		// applied and the behaviour is cleared.
		if (ActiveInStory)
		{
			var sbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			sbp.UseIconItem = ActorId.Waterbag;
			sbp.OnClickDialog = DialogNames.PA4_BearMassisOnClickWaterbag;
			sbp.OnItemDialog = DialogNames.PA4_BearMassisUseIconWaterbag;
			sbp.ActionsOnItem.AddItemToRemove(ActorId.Waterbag);
			sbp.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.Bear);
			sbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
