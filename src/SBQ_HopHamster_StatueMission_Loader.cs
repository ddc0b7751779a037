/*
 * Gives the hamster at the statue the QA2_HopGeeftMissieStandbeeld dialog, which assigns
 * QA2_HelpHop. This applies once the story is past act 1 and QA2_MakePowerFood is completed. When
 * that dialog is finished, the loader switches to SBQ_HopHamster_UseIconHand_Loader and saves the
 * actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_HopHamster_StatueMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            Story story = GameController.Story;
            // Both are required. For example, at act 1, completing QA2_MakePowerFood is not
            // enough.
            return story.CurrentAct > 1 && story.QuestMan.IsCompleted(QuestId.QA2_MakePowerFood);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Readiness is tied to the dialog finishing. With ForceLoader on dialog, this is
            // checked right after it ends.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_HopGeeftMissieStandbeeld);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "HopHamsterStatueSpawn";

        if (!ActiveInStory)
        {
            // Before the conditions hold, the hamster stands at the statue with no behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.OnClickDialog = DialogNames.QA2_HopGeeftMissieStandbeeld;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_HelpHop);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HopHamster_UseIconHand_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
