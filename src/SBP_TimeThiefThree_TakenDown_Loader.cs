/*
 * Last loader of this chain. It puts the actor at the taken-down spawn in Jismondi with the
 * thermos-removed behaviour. It never reports ready, so no later loader follows.
 */
using Lornevel.Story;

public class SBP_TimeThiefThree_TakenDown_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "TimeThiefThreeTakenDownOriginSpawn";
        Actor.State.CurrentBehaviour = typeof(SBP_TimeThief_TimeThermosRemoved).ToString();
    }
}
