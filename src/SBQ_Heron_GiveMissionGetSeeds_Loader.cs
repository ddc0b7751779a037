/*
 * Always active. A click on the highlighted Heron plays QA2_HeronGeeftMissieZaden, which assigns
 * QA2_GetSeeds and gives RecipeSeeds. Once the quest is assigned, the loader switches to
 * SBQ_Heron_WaitingForSeeds_Loader and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_GiveMissionGetSeeds_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // This is met by the quest the dialog itself assigns, so one finished dialog is enough
            // to advance.
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_GetSeeds);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.QA2_HeronGeeftMissieZaden;
        // ForceLoader is requested on dialog, so the check above runs right after the assignment.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_GetSeeds);
        parameters.ActionsOnDialog.AddItemToGive(ActorId.RecipeSeeds);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_WaitingForSeeds_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
