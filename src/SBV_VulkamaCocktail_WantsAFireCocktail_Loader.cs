/*
 * Always active: the highlighted actor's click dialog assigns VA4_MakeFirecocktail and gives the
 * RecipeLavaCocktail. The loader is ready once that quest is assigned, and then switches to
 * SBV_VulkamaCocktail_WaitingForCocktail_Loader.
 */
using Lornevel.Story;

public class SBV_VulkamaCocktail_WantsAFireCocktail_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_MakeFirecocktail);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "VulkamaCocktail";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        dsbp.OnClickDialog = DialogNames.VA4_VulkamaCocktailMissieCocktail;
        dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_MakeFirecocktail);
        dsbp.ActionsOnDialog.AddItemToGive(ActorId.RecipeLavaCocktail);

        dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        dsbp.HighlightOnStart = true;
        // The actor is highlighted from the start, and the highlight is switched off when the
        // dialog runs.
        dsbp.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_VulkamaCocktail_WaitingForCocktail_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
