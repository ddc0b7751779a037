/*
 * Loader that always activates the monocle's tower behaviour at the arrival spawn. Once the racket
 * quest is completed, it hands over to the dining-room dancing loader and saves the actor state.
 */
using Lornevel.Story;

public class SBQ_Monocle_InKwoetTower_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "MonocleArrivedSpawn";
        Actor.State.CurrentBehaviour = "SBQ_Monocle_InKwoetTower";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Monocle_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
