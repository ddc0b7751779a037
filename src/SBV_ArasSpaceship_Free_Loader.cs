/*
 * Loader for the freed spaceship, which is always active and places the ship at the crash site
 * spawn with the free behaviour.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_Free_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Returning false keeps the actor on this stage for good.
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "SpaceshipSpawn";

        Actor.State.CurrentBehaviour = "SBV_ArasSpaceship_Free";
    }
}
