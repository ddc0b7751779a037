/*
 * Always active; places the dragon in the treasure room with the solution-waiting behaviour and
 * becomes ready once the story is past act 4.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Dragon_WaitingForSolutions_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
        Actor.State.SpawnPoint = "dragonSpawn";
        // nameof keeps this in step with the class name, while the next loader below is a plain
        // string that must match its class by hand.
        Actor.State.CurrentBehaviour = nameof(SBQ_Dragon_WaitingForSolutions);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Dragon_UseIconKwakOintment_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
