/*
 * Loader for the door-locked stage. It keeps the spaceship at its crash site spawn with the
 * door-locked behaviour, and once VA3_FreeAras is completed it switches to the balloon loader and
 * saves.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_DoorLocked_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeAras);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
        Actor.State.SpawnPoint = "SpaceshipSpawn";

        Actor.State.CurrentBehaviour = "SBV_ArasSpaceship_DoorLocked";
    }

    public override void SetNextStoryState()
    {
        // The spaceship stages chain in this order: door locked, balloon, vlamboo, rope, free.
        Actor.State.Loader = "SBV_ArasSpaceship_Balloon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
