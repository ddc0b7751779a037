/*
 * Places this actor at the school for the end party. Before act 6 it uses the party spawn and
 * oneliner group 0; from act 6 on it uses the dancing spawn and group 1. It never hands over to
 * another loader, and it re-initializes the actor whenever any cutscene ends, so the act is read
 * again.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_EndParty_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }
	/// <summary>
	/// True for any act below 6, so act 5 gives true and act 6 gives false.
	/// </summary>
	protected bool WaitingForCertificate { get { return GameController.Story.CurrentAct < 6; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = WaitingForCertificate ? "RudyEndPartySpawn" : "RudyDancingSpawn";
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

	private void OnCutsceneEnded(string args)
	{
		Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
	}
}
