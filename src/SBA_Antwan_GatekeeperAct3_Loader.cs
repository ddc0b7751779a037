using Lornevel;
using Lornevel.Story;

public class SBA_Antwan_GatekeeperAct3_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Antwan_StartAct4_Loader";

	/// <summary>
	/// Advances once act 4 begins.
	/// </summary>
	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 4;

	/// <summary>
	/// Active until the time lock has been activated, then the actor stays with no behaviour
	/// until the time lock has passed, when the dialog leads on to the end of the act.
	/// </summary>
	protected override bool ActiveInStory => !MonoSingleton<TimelockManager>.Instance.HasTimelockBeenActivated(TimeLockId.AA3_WaitForRiverFlow)
		|| MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA3_WaitForRiverFlow);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
		Actor.State.SpawnPoint = "AntwanPortAquasIdleSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA3_AntwanGatekeeper;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			Actor.State.CurrentBehaviour = typeof(SBA_Antwan_GatekeeperAct3).Name;
			// Clicking the dialog forces a loader check, so activating the time lock ends this
			// active state until the lock has passed.
			defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
