using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Unlike the bear and the hippo, the panther leaves this state only when the gatekeeper falls
/// asleep, not through the key quest.
/// </summary>
public class SBP_BlackPantherOmar_WaitingForWater_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_BlackPantherOmar_Sleeping_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		// This is a static flag, so the state is still right after a reload that came after the
		// sleep message was sent.
		get { return SBP_BearMassis_Gatekeeper.WentToSleep; }
	}

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BlackPantherOmarUseIconWaterbag); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BlackPantherOmarSpawn";

		// The bag is offered only until its dialog has run, and after that the panther idles until
		// the gatekeeper sleeps.
		if (ActiveInStory)
		{
			var sbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			sbp.UseIconItem = ActorId.Waterbag;
			sbp.OnClickDialog = DialogNames.PA4_BlackPantherOmarOnClickWaterbag;
			sbp.OnItemDialog = DialogNames.PA4_BlackPantherOmarUseIconWaterbag;
			sbp.ActionsOnItem.AddItemToRemove(ActorId.Waterbag);
			// This sets the panther's own condition on the shared distribution quest.
			sbp.ActionsOnItem.SetConditionToComplete(QuestId.PA4_DistributeWaterBags, QuestConditions.PA4_DistributeWaterBags.BlackPanther);
			sbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	/// <summary>
	/// ▪ Quest start trigger: SBP_BlackPantherOmar_WaitingForWater_Loader's SetActiveStoryState sets the 
	/// current behaviour to string.Empty once the waterbag dialog is finished.
	/// ▪ Quest end trigger: SBP_BlackPantherOmar_WaitingForWater_Loader subscribes to messages and waits for the message with 
	/// the id, SBP_BearMassis_Gatekeeper.FellAsleepMessage, to trigger, so it can force itself and advance to the next loader behaviour in sequence,
	/// SBP_BlackPantherOmar_Sleeping_Loader.
	/// </summary>
	private void Awake() { Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

	private void OnDestroy() { Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

	/// <summary>
	/// No arguments are checked, so every fell-asleep message reloads the panther.
	/// </summary>
	private void OnFellAsleep() { Actor.ForceInitialize(); }
}
