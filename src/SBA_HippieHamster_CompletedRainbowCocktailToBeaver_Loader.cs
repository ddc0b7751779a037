/// <summary>
/// After the cocktail delivery, the actor stands idle at the bar spawn. Once the FindMusicBox quest
/// is completed, the chain moves on to the Sibold help loader.
/// </summary>
public class SBA_HippieHamster_CompletedRainbowCocktailToBeaver_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_HippieHamster_WantsYouToHelpSibold_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA1_FindMusicBox); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
