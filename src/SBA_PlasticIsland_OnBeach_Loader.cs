/// <summary>
/// Places the plastic island at the cosmic mountain beach spawn until AA3_GetWaterproofSuit is
/// assigned and AA3_GetRecycleTools is completed. Once both hold, its scene and spawn are emptied.
/// It never advances.
/// </summary>
public class SBA_PlasticIsland_OnBeach_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return false; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_GetWaterproofSuit) || !QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools); } }
	public override void SetActiveStoryState()
	{
		if (ActiveInStory) 
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			Actor.State.SpawnPoint = "PlasticIslandLandSpawn";
		} 
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;

		}
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
