/// <summary>
/// Opens act 2 with the actor idle at the bar spawn. Completing the harp recovery quest moves it on
/// to the cocktail delivery loader.
/// </summary>
public class SBA_HippieHamster_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_HippieHamster_WantsYouToDeliverCocktails_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
