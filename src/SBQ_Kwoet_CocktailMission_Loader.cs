/*
 * First Kwoet stage in the tower: always active and highlighted, and its click dialog assigns the
 * help quest and gives the monocktail recipe. Readiness is just that quest being assigned, so the
 * dialog's own actions make this loader ready and SBQ_Kwoet_WaitingForMonocle_Loader follows.
 */
using Lornevel.Story;

public class SBQ_Kwoet_CocktailMission_Loader : StoryBehaviourLoader
{
    private static readonly QuestId AssociatedQuest = QuestId.QA4_HelpKwoet;

    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(AssociatedQuest); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTower;
        Actor.State.SpawnPoint = "Kwoet";

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = true;

        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        p.OnClickDialog = DialogNames.QA4_KwoetGeeftMissieMonocle;
        p.ActionsOnDialog.AddQuestToAssign(AssociatedQuest);
        p.ActionsOnDialog.AddItemToGive(ActorId.MonocktailRecipe);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Kwoet_WaitingForMonocle_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
