using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The zebra refuses help, and the click dialog stays bound even after it has been seen, so it can
/// be replayed.
/// </summary>
public class SBP_BlackZebra_RefusesHelp_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_BlackZebra_Sleeping_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return SBP_BearMassis_Gatekeeper.WentToSleep;}
	}

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_BlackZebraRefusesHelp); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "BlackZebraSpawn";

		// Parameters are applied in both branches, so unlike its siblings the zebra never falls
		// back to an empty behaviour.
		var sbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		sbp.OnClickDialog = DialogNames.PA4_BlackZebraRefusesHelp;

		// Highlighting and the forced loader check happen only before the first refusal, and later
		// clicks replay the dialog without them.
		if (ActiveInStory)
		{
			sbp.HighlightOnStart = true;
			sbp.DisableHighlightOnDialog = true;
			sbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
	}

	/// <summary>
	/// ▪ Quest start trigger: Quest progression occurs when player character
	/// interacts with the actor.
	/// ▪ Quest end trigger: SBP_BlackZebra_RefusesHelp_Loader subscribes to messages and waits for the message with
	/// the id, SBP_BearMassis_Gatekeeper.FellAsleepMessage, to trigger, so it can force itself and advance to the next loader behaviour in
	/// sequence, SBP_BlackZebra_Sleeping_Loader.
	/// </summary>
	private void Awake() { Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

	private void OnDestroy() { Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

	/// <summary>
	/// The gatekeeper's sleep message puts the zebra straight into the sleeping state.
	/// </summary>
	private void OnFellAsleep() { Actor.ForceInitialize(); }
}
