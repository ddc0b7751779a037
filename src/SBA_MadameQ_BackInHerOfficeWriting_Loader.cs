/*
 * Places the actor at the reading spawn in the office scene with no behaviour, and hands over to
 * the act five loader once the current act reaches five.
 */
using Lornevel.Story;

public class SBA_MadameQ_BackInHerOfficeWriting_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_MadameQ_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "MadameQReadingSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
