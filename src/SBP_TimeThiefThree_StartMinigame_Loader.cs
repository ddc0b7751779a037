/*
 * Second loader in this chain. It places the actor at its origin spawn in Jismondi, running
 * SBP_TimeThiefThree_StartMinigame. It reports ready once quest PA5_StopArmyTimeThieves is
 * completed, and then hands over to the taken-down loader.
 */
using Lornevel.Story;

public class SBP_TimeThiefThree_StartMinigame_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA5_StopArmyTimeThieves);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBP_TimeThiefThree_TakenDown_Loader).ToString();
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "TimeThiefThreeOriginSpawn";
        Actor.State.CurrentBehaviour = typeof(SBP_TimeThiefThree_StartMinigame).ToString();
    }
}
