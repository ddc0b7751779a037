/*
 * Shows Mauritz unfrozen at MauritzSpawn in Jismondi with no behaviour until
 * SBP_BearMassis_Gatekeeper.WentToSleep is true, then names SBP_Mauritz_Sleeping_Loader as next.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Mauritz_Unfrozen_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_Mauritz_Sleeping_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return SBP_BearMassis_Gatekeeper.WentToSleep;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MauritzSpawn";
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
		// FellAsleepMessage carries no arguments, so every one received calls
		// Actor.ForceInitialize, in step with the WentToSleep flag read above.
		Actor.ForceInitialize();
	}
}
