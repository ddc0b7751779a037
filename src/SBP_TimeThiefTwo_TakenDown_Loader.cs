/// <summary>
/// Places the downed thief at TimeThiefTwoTakenDownSpawn running the taken-down behaviour until
/// PA4_DismantleTimeThiefTwo is assigned, which that behaviour does on click. It then hands over to
/// the dismantle loader.
/// </summary>
public class SBP_TimeThiefTwo_TakenDown_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_TimeThiefTwo_ReadyToDismantle_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA4_DismantleTimeThiefTwo); }
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "TimeThiefTwoTakenDownSpawn";
		Actor.State.CurrentBehaviour = "SBP_TimeThiefTwo_TakenDown";
	}
}
