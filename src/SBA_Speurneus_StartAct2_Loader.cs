/// <summary>
/// Leaves the actor at SpeurneusDoingTwistSpawn in Discotheca with no behaviour. Assigning
/// AA2_LearnReversedRainDance hands over to the raindance-teaching loader.
/// </summary>
public class SBA_Speurneus_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get; } = "SBA_Speurneus_WantsToTeachTheRaindance_Loader";

	public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA2_LearnReversedRainDance);

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "SpeurneusDoingTwistSpawn";
		Actor.State.CurrentScene = GlobalNames.DiscothecaSceneName;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
