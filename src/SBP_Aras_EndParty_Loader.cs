/*
 * Places the actor at the school for the end party. Below act 6 it uses the party spawn and
 * oneliner group 0; from act 6 on it uses the dancing spawn and group 1. It never advances, and
 * any cutscene ending re-initializes the actor so the act is checked again.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Aras_EndParty_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }
	protected bool WaitingForCertificate { get { return GameController.Story.CurrentAct < 6; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = WaitingForCertificate ? "ArasEndPartySpawn" : "ArasDancingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = WaitingForCertificate ? 0 : 1;
	}

	void Awake()
	{
		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
	}

	/// <summary>
	/// The cutscene argument is ignored; every cutscene end triggers this.
	/// </summary>
	private void OnCutsceneEnded(string args)
	{
		Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
	}
}
