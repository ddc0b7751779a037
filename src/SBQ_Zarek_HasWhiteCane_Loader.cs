/*
 * Zarek step sitting with the white cane at ZarekSittingStickSpawn with no dialog. It is ready
 * once QA1_FixRacket is completed, then names the dining-room dancing loader as next and saves the
 * state.
 */
using Lornevel.Story;

public class SBQ_Zarek_HasWhiteCane_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "ZarekSittingStickSpawn";
        Actor.State.CurrentBehaviour = nameof(SBQ_Zarek_HasWhiteCane);
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Zarek_DancingInDiningRoom_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
