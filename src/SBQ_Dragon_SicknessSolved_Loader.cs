/*
 * Always-active loader that clears the dragon's scene, spawn point and dialog and assigns the
 * behaviour that deactivates its GameObject. It becomes ready when the Dragon actor's state flag
 * dragonoutoftreasureroom is true, then moves to the fresh-air loader.
 */
using Lornevel.Story;

public class SBQ_Dragon_SicknessSolved_Loader : StoryBehaviourLoader
{

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.ActorMan.FindActorByObjectId(ActorId.Dragon).State.GetBool("dragonoutoftreasureroom"); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = "SBQ_Dragon_SicknessSolved";
		Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Dragon_FreshAir_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
