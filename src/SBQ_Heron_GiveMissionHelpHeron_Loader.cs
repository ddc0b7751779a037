/*
 * Always active. A click on the highlighted Heron plays QA2_HeronGeeftMissieGewassen, which
 * assigns QA2_HelpHeron and QA2_TravelWithZeppelin. Once QA2_HelpHeron is assigned, the loader
 * switches to SBQ_Heron_WaitingForRake_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_GiveMissionHelpHeron_Loader : StoryBehaviourLoader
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
            // Only QA2_HelpHeron is checked. The second quest is assigned by the same dialog.
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_HelpHeron);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.QA2_HeronGeeftMissieGewassen;
        // With ForceLoader on dialog, the assignment is evaluated straight after the conversation.
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_HelpHeron);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_TravelWithZeppelin);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_WaitingForRake_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
