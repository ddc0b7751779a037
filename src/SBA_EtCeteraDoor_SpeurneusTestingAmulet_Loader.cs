/*
 * Parks the actor at the corridor door with no behaviour until the onsen-clearing quest is
 * completed, then hands over to the aquamarine mission loader.
 */
using Lornevel.Story;

public class SBA_EtCeteraDoor_SpeurneusTestingAmulet_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_SpeurneusGivesMissionAquamarines_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
		Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
