/*
 * Loader for Clea before she gets bread. She stands at the pink-fog spawn in the village,
 * highlighted until dialog QA1_CleaHonger has finished. Clicking opens that dialog and then
 * applies the ForceLoader evaluation.
 */
using Lornevel.Story;

public class SBQ_Clea_Hungry_Loader : StoryBehaviourLoader
{
    private static readonly string MyDialog = DialogNames.QA1_CleaHonger;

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
            // Both are needed. Example: finishing her dialog before QA1_SolveHunger is assigned
            // keeps her here until the assignment.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_CleaHonger)
                && GameController.Story.QuestMan.IsAssigned(QuestId.QA1_SolveHunger);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "CleaPinkFogSpawn";

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        options.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(MyDialog);
        options.DisableHighlightOnDialog = true;
        options.OnClickDialog = MyDialog;
        options.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        // Next is the waiting-for-bread loader, saved right away.
        Actor.State.Loader = typeof(SBQ_Clea_WaitingForBread_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
