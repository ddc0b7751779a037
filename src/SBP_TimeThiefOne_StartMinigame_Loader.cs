/// <summary>
/// Places the first time thief in Jangwa with the minigame behaviour. It advances to the taken-down
/// loader once PA2_StopTimeThiefOne is completed, which the shared minigame flow does after a won
/// battle.
/// </summary>
public class SBP_TimeThiefOne_StartMinigame_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_TimeThiefOne_TakenDown_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.PA2_StopTimeThiefOne); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "TimeThiefOneSpawn";
        Actor.State.CurrentBehaviour = "SBP_TimeThiefOne_StartMinigame";
    }
}
