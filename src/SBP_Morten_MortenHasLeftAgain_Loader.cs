/*
 * Clears Morten's scene, spawn point and behaviour, and moves on to SBP_Morten_IsSleeping_Loader
 * once SBP_BearMassis_Gatekeeper.WentToSleep is true.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Morten_MortenHasLeftAgain_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Morten_IsSleeping_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return SBP_BearMassis_Gatekeeper.WentToSleep;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

	private void Awake()
	{
		Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	private void OnFellAsleep()
	{
		// FellAsleepMessage carries no arguments, so every one received leads to
		// Actor.ForceInitialize.
		Actor.ForceInitialize();
	}
}
