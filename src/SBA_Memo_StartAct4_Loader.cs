/*
 * Places the actor at an idle spawn by the sea on the cosmic mountain scene with no behaviour, and
 * hands over to the act five loader at act five.
 */
using Lornevel.Story;
using Lornevel;

public class SBA_Memo_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Memo_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "MemoCosmicSeaIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
