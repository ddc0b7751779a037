/*
 * Idle abyss state for the sea horse after its return, with no behaviour, until act 2 starts and
 * the act 2 start loader follows.
 */
using Lornevel.Story;

public class SBA_SeaHorse_Returned_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_SeaHorse_StartAct2_Loader).Name; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "SeaHorseDinoIdleSpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
