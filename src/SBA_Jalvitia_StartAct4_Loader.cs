/// <summary>
/// Places the actor at an idle spawn in the tower scene with no behaviour, and hands over to the
/// act five loader once the current act reaches five.
/// </summary>
public class SBA_Jalvitia_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => GlobalNames.SBA_Jalvitia_StartAct5_Loader;

	public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
