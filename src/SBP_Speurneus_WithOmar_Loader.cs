/*
 * Keeps Speurneus at SpeurneusWithOmarSpawn with no behaviour until two things hold: the
 * PA4_SpybondFeedbackKeyOriginGate dialog has finished and SBP_BearMassis_Gatekeeper.WentToSleep
 * is true. It then hands over to the key-location loader. The actor is reinitialized whenever
 * FellAsleepMessage arrives.
 */
using Lornevel;

public class SBP_Speurneus_WithOmar_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Speurneus_TellsYouTheLocationOfTheKey_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_SpybondFeedbackKeyOriginGate) && SBP_BearMassis_Gatekeeper.WentToSleep; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "SpeurneusWithOmarSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
	void Awake()
	{
		Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	void OnFellAsleep()
	{
		Actor.ForceInitialize();
	}

}
