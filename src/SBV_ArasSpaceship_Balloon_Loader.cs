/*
 * Loader for the spaceship's balloon stage. It is always active, places the spaceship at its crash
 * site spawn with the balloon behaviour, and moves to the vlamboo loader once the balloon check on
 * this actor's state passes.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_Balloon_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return SBV_ArasSpaceship_Balloon.AreAllBalloonsPlaced(Actor.State);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "SpaceshipSpawn";

        Actor.State.CurrentBehaviour = "SBV_ArasSpaceship_Balloon";
    }

    public override void SetNextStoryState()
    {
        // Saving right after setting Loader stores the stage switch along with the rest of the
        // actor state.
        Actor.State.Loader = "SBV_ArasSpaceship_Vlamboo_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
