/*
 * Keeps the witch at HeksHellehemelsSpawn in QuestieEdge, running
 * SBQ_HeksHellehemels_WaitingForIngredients with the mission dialog. Once QA3_HelpWitch is
 * completed it becomes ready, then switches to SBQ_HeksHellehemels_Gatekeeper_Loader and saves.
 */
using Lornevel.Story;

internal class SBQ_HeksHellehemels_WaitingForIngredients_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted( QuestId.QA3_HelpWitch ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsSpawn";
        Actor.State.CurrentBehaviour = "SBQ_HeksHellehemels_WaitingForIngredients";
        Actor.State.CurrentDialog = DialogNames.QA3_HeksGeeftMissieOlokIspopper;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_Gatekeeper_Loader";
        StateSaveRequest.SaveState( Actor.State );
    }
}
