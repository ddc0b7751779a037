/*
 * Sets the hamster's talk-spawn dialog in the refectorium according to the recipe quest. Before
 * the recipe is found, it repeats that the recipe is missing. Once the recipe is found, its dialog
 * assigns the potion quest and forces the loader, which makes it ready for the ingredients stage.
 */
using Lornevel.Story;

public class SBA_HapHamster_WaitingForRecipe_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // Unlike most loaders here, this is true after the quest is done: a found recipe
            // switches the dialog to the one that gives the potion quest.
            return QuestMan.IsCompleted(QuestId.AA3_FindRecipeHorriblePotion);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_MakeHorriblePotion);
        }
    }

    protected override string NextStoryStateLoader => "SBA_HapHamster_WaitingForHorribleIngredients_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";

        var bp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        if (ActiveInStory)
        {
            bp.OnClickDialog = DialogNames.AA3_HapGivesQuestMakeHorriblePotion;
            bp.HighlightOnStart = true;
            bp.DisableHighlightOnDialog = true;
            bp.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_MakeHorriblePotion);
            // Forcing the loader right after this dialog lets IsReadyForNextBehaviour see the
            // quest just assigned.
            bp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            bp.OnClickDialog = DialogNames.AA3_HapRecipeNotFound;
            // The highlight stays until the player has heard this dialog once.
            bp.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_HapRecipeNotFound);
            bp.DisableHighlightOnDialog = true;
        }
    }
}
