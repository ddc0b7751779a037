/*
 * Loader that, from act 5 on, has HeksHellehemels in QuestieEdge hand out QA5_RepairHouse through
 * the highlighted QA5_HeksGeeftMissieHuis dialog. Assigning that quest is the readiness test, so
 * finishing the dialog leads to the chocolate use-icon loader.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_GiveMissionRepairHouse_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        // Act 4 gives false and act 5 gives true; before then the actor is placed but has no
        // behaviour or dialog.
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_RepairHouse); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsPanicSpawn";

        if (ActiveInStory == false)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_HeksGeeftMissieHuis;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_RepairHouse);
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_UseIconChocolate_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
