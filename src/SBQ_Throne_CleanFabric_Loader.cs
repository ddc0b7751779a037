/*
 * Throne step that shows the clean fabric behaviour at ThroneSpawn with no dialog. It is ready
 * once QA5_FindGoldFoil is assigned, and then names the gold-foil use-icon loader as next and
 * saves.
 */
using Lornevel.Story;

public class SBQ_Throne_CleanFabric_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA5_FindGoldFoil);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "ThroneSpawn";
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentBehaviour = nameof(SBQ_Throne_CleanFabric);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Throne_UseIconGoldfoil_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
