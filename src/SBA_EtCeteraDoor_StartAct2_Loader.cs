/// <summary>
/// Opens act 2 at the corridor door with the actor always running the not-there behaviour, and
/// moves on once the reversed rain dance quest is completed.
/// </summary>
public class SBA_EtCeteraDoor_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get
		{
			return "SBA_EtCeteraDoor_SpeurneusWorkingBeforeStormEnds_Loader";

		} }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_LearnReversedRainDance); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.CurrentBehaviour = "SBA_EtCeteraDoor_SpeurneusNotThere";
	}
}
