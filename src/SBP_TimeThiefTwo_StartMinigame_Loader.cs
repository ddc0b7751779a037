/// <summary>
/// Places the second time thief at TimeThiefTwoSpawn on PlanetapieJismondi running the minigame
/// behaviour until PA4_StopTimeThiefTwo is completed, then hands over to the taken-down loader.
/// </summary>
public class SBP_TimeThiefTwo_StartMinigame_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_TimeThiefTwo_TakenDown_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.PA4_StopTimeThiefTwo); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "TimeThiefTwoSpawn";
		Actor.State.CurrentBehaviour = "SBP_TimeThiefTwo_StartMinigame";
	}
}
