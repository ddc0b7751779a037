/*
 * Keeps the hippo at its spawn in the PlanetapieJismondi scene, waiting for a waterbag until the
 * waterbag use dialog finishes. It becomes ready for the sleepy loader only when that dialog is
 * done and the key origin gate quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusHippo_WaitingForWater_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_CircusHippo_IsSleepy_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.PA4_FindKeyOriginGate) &&
				GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_CircusHippoUseIconWaterbag);
		}
	}

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_CircusHippoUseIconWaterbag); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "CircusHippoSpawn";

		if (ActiveInStory)
		{
			var sbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			sbp.UseIconItem = ActorId.Waterbag;
			sbp.OnClickDialog = DialogNames.PA4_CircusHippoOnClickWaterbag;
			sbp.OnItemDialog = DialogNames.PA4_CircusHippoUseIconWaterbag;
			sbp.ActionsOnItem.AddItemToRemove(ActorId.Waterbag);
			// Giving the bag removes it from the inventory and completes the hippo's own condition
			// of the distribute waterbags quest.
			sbp.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.Hippo);
			sbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
