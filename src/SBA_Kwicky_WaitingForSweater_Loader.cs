/// <summary>
/// Sits the actor at the ice-world spawn. Until the get-home quest is assigned, it runs the
/// WaitingForSweater behaviour; after that, the WearingSweater one. It moves to the BackHome loader
/// when that quest completes.
/// </summary>
public class SBA_Kwicky_WaitingForSweater_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Kwicky_BackHome_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);

	protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA4_GetMickyAndKwickyHome);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "KwickyIceWallIdle_SittingSpawn";

		if (ActiveInStory)
			Actor.State.CurrentBehaviour = GlobalNames.SBA_Kwicky_WaitingForSweater;
		else
			Actor.State.CurrentBehaviour = GlobalNames.SBA_MickyAndKwicky_WearingSweater;
	}
}
