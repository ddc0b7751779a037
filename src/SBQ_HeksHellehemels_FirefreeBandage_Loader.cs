/*
 * Loader for HeksHellehemels at the idle spawn in QuestieEdge. While the player carries a Bandage
 * and has not yet had QA5_HeksBrandvrijepleister, clicking the actor plays that dialog, which
 * swaps the Bandage for a FirefreeBandage. Once QA1_FixRacket is complete, the actor moves to the
 * dining-room dancing loader.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_FirefreeBandage_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { 
            // After the dialog the Bandage is gone and the dialog is finished, so either test
            // alone turns this false.
            return
                GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Bandage) &&
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_HeksBrandvrijepleister) == false;
        }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsIdleSpawn";

        if(ActiveInStory == false)
        {
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_HeksBrandvrijepleister;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        // This FirefreeBandage is the item the dragon's bandage loader accepts as its use-icon
        // item.
        parameters.ActionsOnDialog.AddItemToGive(ActorId.FirefreeBandage);
        parameters.ActionsOnDialog.AddItemToRemove(ActorId.Bandage);
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
