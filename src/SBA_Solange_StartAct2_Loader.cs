/// <summary>
/// Holds the actor idle at SolangeJungleTreeIdleSpawn in AquarieCosmicMountain with no behaviour.
/// Once AA2_RecoverHarpFromHydira is completed, the DoesNotTrustYou loader follows.
/// </summary>
public class SBA_Solange_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Solange_DoesNotTrustYou_Loader";

	public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira);

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
