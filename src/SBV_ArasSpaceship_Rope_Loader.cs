/*
 * Loader for the rope stage. It is always active and places the spaceship at the crash site spawn
 * with the rope behaviour. Once VA3_FreeRocket is completed, it moves to the free loader and
 * saves.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_Rope_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeRocket);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "SpaceshipSpawn";

        Actor.State.CurrentBehaviour = "SBV_ArasSpaceship_Rope";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_ArasSpaceship_Free_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
