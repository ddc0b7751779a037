/*
 * Moves the actor to a beach idle spawn on the cosmic mountain scene with no behaviour, and hands
 * over to the office-writing loader once the find-lyrics quest is completed.
 */
using Lornevel.Story;

public class SBA_MadameQ_WalkingWithTheDragons_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_MadameQ_BackInHerOfficeWriting_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA4_FindLyricsForSelma);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "MadameQBeachidleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
