/// <summary>
/// Jalvitia idles in the tower with no behaviour for all of act 3. It moves on once the act reaches 4
/// or higher.
/// </summary>
public class SBA_Jalvitia_StartAct3_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Jalvitia_StartAct4_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}	
}
