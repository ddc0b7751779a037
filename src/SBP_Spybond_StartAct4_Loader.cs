/// <summary>
/// Clears Spybond's scene, spawn point and behaviour until PA4_FindEntranceOrigin is completed,
/// then hands over to the loader that gives the key quest.
/// </summary>
public class SBP_Spybond_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_Spybond_GivesQuestFindKeyOriginGate_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.PA4_FindEntranceOrigin); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}

}
