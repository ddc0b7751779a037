/*
 * Keeps this behaviour while BA3_CleanSeat is active and is ready once that quest is completed.
 * The next loader is SBB_Schrijfwijze_GiveMissionInterview_Loader.
 */
using Lornevel.Story;

public class SBB_Schrijfwijze_AskSquirrels_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive(QuestId.BA3_CleanSeat); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA3_CleanSeat); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "Schrijfwijze";
        // When the quest is not active, the dialog and behaviour are set to empty strings, while
        // the scene and spawn point are still set.
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Schrijfwijze_AskSquirrels" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Schrijfwijze_GiveMissionInterview_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
