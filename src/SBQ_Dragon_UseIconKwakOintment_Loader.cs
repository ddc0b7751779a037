/*
 * Loader for the sick dragon in QuestieTreasureRoom. Once QA5_HelpSpeurneus2 is assigned, the
 * player can use the KwakOintment on it, which plays QA5_DraakUseIconKwakzalf, removes the
 * ointment and completes step 1. That step is the readiness test, after which the actor moves to
 * the ointment-done loader.
 */
using Lornevel.Story;

public class SBQ_Dragon_UseIconKwakOintment_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_HelpSpeurneus2); }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { 
            return GameController.Story.QuestMan.GetQuest(QuestId.QA5_HelpSpeurneus2).HasCompletedCondition(QuestConditions.QA5_HelpSpeurneus2.Step1);
        }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
        Actor.State.SpawnPoint = "dragonSpawn";

        // Before the quest is assigned, the dragon only offers QA5_DraakZiek and has no behaviour.
        if(ActiveInStory == false)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = DialogNames.QA5_DraakZiek;
            return;
        }
        
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_DraakZiek;
        parameters.UseIconItem = Lornevel.Story.ActorId.KwakOintment;
        parameters.HighlightOnStart = false;

        // ForceLoaderOnItem is not set here, unlike the bandage loader;
        // SBQ_Dragon_UseIconKwakOintment calls ForceLoaderCheck itself once its cutscene ends.
        parameters.OnItemDialog = DialogNames.QA5_DraakUseIconKwakzalf;
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.KwakOintment);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA5_HelpSpeurneus2, new string[]{QuestConditions.QA5_HelpSpeurneus2.Step1});

        Actor.State.CurrentBehaviour = "SBQ_Dragon_UseIconKwakOintment";
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_Dragon_KwakOintmentDone_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
