/*
 * Loader for the vlamboo stage. It is always active at the crash site spawn with the vlamboo
 * behaviour, and it moves to the rope loader once the state holds five placed vlamboos.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_Vlamboo_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // It uses the behaviour's static check, so the count of five is defined in one place.
            return SBV_ArasSpaceship_Vlamboo.AreAllVlamboosPlaced(Actor.State);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "SpaceshipSpawn";
        Actor.State.CurrentBehaviour = "SBV_ArasSpaceship_Vlamboo";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_ArasSpaceship_Rope_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
