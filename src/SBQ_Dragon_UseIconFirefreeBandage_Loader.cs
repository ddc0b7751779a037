/*
 * Loader that lets the player use the FirefreeBandage on the dragon in QuestieTreasureRoom,
 * between the end of QA5_SpeurneusGeeftMissiePleister and the completion of step 2 of
 * QA5_HelpSpeurneus2. Using the item plays QA5_DraakBrandvrij, removes the bandage and completes
 * step 2, and the listening behaviour then runs a cutscene. Readiness waits for the whole quest to
 * complete, after which the actor moves to the sickness-solved loader.
 */
using Lornevel.Story;

public class SBQ_Dragon_UseIconFirefreeBandage_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { 
            // Step 2 is completed by the item actions below, so after the bandage is used this
            // turns false and a later reload takes the inactive branch.
            return 
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SpeurneusGeeftMissiePleister) &&
                !GameController.Story.QuestMan.GetQuest(QuestId.QA5_HelpSpeurneus2).HasCompletedCondition(QuestConditions.QA5_HelpSpeurneus2.Step2);
        }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get 
        { 
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_HelpSpeurneus2);
        }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
        Actor.State.SpawnPoint = "dragonSpawn";

        // In the inactive branch, QA5_DraakMinderZiek remains as a plain dialog with no behaviour.
        if(ActiveInStory == false)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = DialogNames.QA5_DraakMinderZiek;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_DraakMinderZiek;
        parameters.UseIconItem = Lornevel.Story.ActorId.FirefreeBandage;
        parameters.HighlightOnStart = false;

        parameters.ForceLoaderOnItem = true;
        parameters.OnItemDialog = DialogNames.QA5_DraakBrandvrij;
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.FirefreeBandage);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA5_HelpSpeurneus2, new string[]{QuestConditions.QA5_HelpSpeurneus2.Step2});


        // Names the class SBQ_Dragon_UseIconFirefreebandage, spelled with a lowercase b, which
        // reacts when QA5_DraakBrandvrij ends.
        Actor.State.CurrentBehaviour = "SBQ_Dragon_UseIconFirefreebandage";
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_Dragon_SicknessSolved_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
