/*
 * Witch loader that hands out the mission: she stands highlighted at HeksHellehemelsSpawn in
 * QuestieEdge. Her click dialog assigns QA3_HelpWitch and QA3_MakeOlokIsPopper, gives the
 * RecipeOlokIspopper item and forces a loader check. Once QA3_HelpWitch is assigned she switches
 * to SBQ_HeksHellehemels_WaitingForIngredients_Loader and saves.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_GiveMissionHelpWitch_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned( QuestId.QA3_HelpWitch ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsSpawn";

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
        p.OnClickDialog = DialogNames.QA3_HeksGeeftMissieOlokIspopper;
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        p.ActionsOnDialog.AddQuestToAssign( QuestId.QA3_HelpWitch );
        p.ActionsOnDialog.AddQuestToAssign( QuestId.QA3_MakeOlokIsPopper );
        p.ActionsOnDialog.AddItemToGive( ActorId.RecipeOlokIspopper );
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_WaitingForIngredients_Loader";
        Lornevel.Story.StateSaveRequest.SaveState( Actor.State );
    }
}
