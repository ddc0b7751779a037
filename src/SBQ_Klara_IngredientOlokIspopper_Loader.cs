/// <summary>
/// Loader for the actor at CowKlaraSpawn in QuestieLand. While QA3_HelpWitch is assigned and the
/// QA3_KoeKlaraSnot dialog has not finished, clicking plays that dialog. The dialog gives Snot,
/// sets Snot as a checklist item of RecipeOlokIspopper and forces a loader check. After that the
/// behaviour is cleared. It never becomes ready and names no next loader.
/// </summary>
public class SBQ_Klara_IngredientOlokIspopper_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned( QuestId.QA3_HelpWitch ) && !GameController.Story.DialogMan.IsDialogFinished( DialogNames.QA3_KoeKlaraSnot );
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "CowKlaraSpawn";

        if( !ActiveInStory )
        {
            // Oneliner group 1 is set only once QA1_FixRacket is completed, both before the witch
            // quest is assigned and after the snot dialog has finished.
            if( GameController.Story.QuestMan.IsCompleted( QuestId.QA1_FixRacket ) )
            {
                Actor.State.OnelinerGroup = 1;
            }

            Actor.State.CurrentBehaviour = string.Empty;

            return;
        }

        DefaultStoryBehaviourParameters p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
        p.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        p.OnClickDialog = DialogNames.QA3_KoeKlaraSnot;
        p.ActionsOnDialog.AddItemToGive( Lornevel.Story.ActorId.Snot );
        p.ActionsOnDialog.SetChecklistItems( Lornevel.Story.ActorId.RecipeOlokIspopper, Lornevel.Story.ActorId.Snot );
    }

    public override void SetNextStoryState()
    {
    }
}
