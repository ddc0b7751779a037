/*
 * Throne step that activates the fabric use-icon behaviour at ThroneSpawn with no dialog. It is
 * ready once QA5_PolishThrone is completed, and then names the clean-fabric loader as next and
 * saves.
 */
using Lornevel.Story;

public class SBQ_Throne_UseIconFabric_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA5_PolishThrone);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "ThroneSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_Throne_UseIconFabric);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Throne_CleanFabric_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
