/*
 * Places the actor at the school. Below act 6 it uses the party spawn; from act 6 on it uses the
 * dancing spawn. Oneliner group stays 1 in both cases. It never advances, and re-initializes on
 * every cutscene end.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Elov_EndParty_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }
	protected bool WaitingForCertificate { get { return GameController.Story.CurrentAct < 6; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
		Actor.State.SpawnPoint = WaitingForCertificate ? "ElovEndPartySpawn" : "ElovDancingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = 1;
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
	/// Re-initializing lets SetActiveStoryState pick the spawn again from the current act.
	/// </summary>
	private void OnCutsceneEnded(string args)
	{
		Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
	}
}
