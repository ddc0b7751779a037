/*
 * Places the actor at the corridor door. It has no behaviour while the storm quest is open and the
 * not-there behaviour once that quest is completed. Hands over when the FindKeySpybond quest is
 * assigned.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SpeurneusWorkingBeforeStormEnds_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_SpeurneusRemindingAboutFuel_Loader"; } }

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsCompleted(QuestId.AA2_StopStorm); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA2_FindKeySpybond); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		if (ActiveInStory)
			Actor.State.CurrentBehaviour = string.Empty;
		else
			Actor.State.CurrentBehaviour = "SBA_EtCeteraDoor_SpeurneusNotThere";
	}
}
