/// <summary>
/// Puts the actor at the Esmeralda spawn point in QuestieVillage. While QA3_HelpWitch is assigned
/// and the QA3_EsmeraldaSpeeksel dialog has not finished, it runs
/// SBQ_Esmeralda_IngredientOlokIspopper with that dialog. Otherwise it clears behaviour and dialog,
/// and sets oneliner group 1 if QA1_ResolvePinkFog is completed. It is never ready and names no
/// next loader.
/// </summary>
public class SBQ_Esmeralda_IngredientOlokIspopper_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned( QuestId.QA3_HelpWitch ) && !GameController.Story.DialogMan.IsDialogFinished( DialogNames.QA3_EsmeraldaSpeeksel ); }
    }
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "Esmeralda";

        if( !ActiveInStory )
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;

            if( GameController.Story.QuestMan.IsCompleted( QuestId.QA1_ResolvePinkFog ) )
            {
                Actor.State.OnelinerGroup = 1;
            }

            return;
        }

        Actor.State.CurrentBehaviour = "SBQ_Esmeralda_IngredientOlokIspopper";
        Actor.State.CurrentDialog = DialogNames.QA3_EsmeraldaSpeeksel;
    }

    public override void SetNextStoryState()
    {

    }
}
