/*
 * Witch-house step that activates the chocolate-cement use-icon behaviour at WitchHouseSpawn with
 * no dialog. It is ready once QA5_RepairHouse is completed, then names the fixed-house loader as
 * next and saves.
 */
using Lornevel.Story;

public class SBQ_WitchHouse_UseIconChocolatecement_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA5_RepairHouse);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "WitchHouseSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_WitchHouse_UseIconChocolatecement);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_WitchHouse_Fixed_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
