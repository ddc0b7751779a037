using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// The hippo's tired dialog is offered once, and the state then holds until the gatekeeper sleeps.
/// </summary>
public class SBP_CircusHippo_IsSleepy_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_CircusHippo_Sleeping_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return SBP_BearMassis_Gatekeeper.WentToSleep; }
	}

	/// <summary>
	/// This is active only until PA4_CircusHippoTired has finished.
	/// </summary>
	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_CircusHippoTired); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "CircusHippoSpawn";

		// Once the dialog is done the hippo idles instead of highlighting again.
		if (ActiveInStory)
		{
			var sbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			sbp.OnClickDialog = DialogNames.PA4_CircusHippoTired;
			sbp.HighlightOnStart = true;
			sbp.DisableHighlightOnDialog = true;
			// The forced loader check after the dialog applies the idle branch at once.
			sbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	/// <summary>
	/// ▪ Quest start trigger: SBP_CircusHippo_IsSleepy_Loader's SetActiveStoryState sets the current
	/// behaviour to string.Empty once the tired dialog is finished.
	/// ▪ Quest end trigger: SBP_CircusHippo_IsSleepy_Loader subscribes to messages and waits for the message
	/// with the id, SBP_BearMassis_Gatekeeper.FellAsleepMessage, to trigger, so it can force itself and advance 
	/// to the next loader behaviour in sequence, SBP_CircusHippo_Sleeping_Loader.
	/// </summary>
	private void Awake() { Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

	private void OnDestroy() { Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep); }

	/// <summary>
	/// The sleep message moves the hippo into its sleeping state whether or not the tired dialog
	/// was seen.
	/// </summary>
	private void OnFellAsleep() { Actor.ForceInitialize(); }
}
