using Lornevel.Story;
using Lornevel;

/// <summary>
/// Places the actor at the reading spawn in the office scene with no behaviour until the
/// extract-aquamarines quest is assigned, then hands over to the WalkingWithTheDragons loader.
/// </summary>
public class SBA_MadameQ_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_MadameQ_WalkingWithTheDragons_Loader;

	public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "MadameQReadingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
