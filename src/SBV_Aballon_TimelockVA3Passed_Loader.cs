/// <summary>
/// Keeps Aballon at the tower with the timelock-passed behaviour until the story's act number
/// exceeds three, then moves him to the castle-reinforcement loader. It watches for the end of the
/// act-three cutscene and forces a loader check at that moment, so the act test is read again
/// without waiting for another trigger.
/// </summary>
public class SBV_Aballon_TimelockVA3Passed_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 3; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		Actor.State.SpawnPoint = "AballonSpawn";

		Actor.State.CurrentBehaviour = "SBV_Aballon_TimelockVA3Passed";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Aballon_ReinforceCastle_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}

	private void Awake()
	{
		Lornevel.Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutSceneEnded);
	}

	private void OnDestroy()
	{
		Lornevel.Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutSceneEnded);
	}

	private void OnCutSceneEnded(string cutscene)
	{
		if (cutscene == GlobalNames.VernieAct3CutsceneName)
			Actor.ForceLoaderCheck();
	}
}
