/// <summary>
/// Places Delton in the cave with the SBV_Droedeldruid_WaitingOnSpellOne behaviour. His click
/// dialog depends on the "bookread" flag of the BookShrink actor. Once VA2_HelpDelton has at least
/// one completed condition, the actor moves to SBV_Droedeldruid_WantsToGrowAgain_Loader.
/// </summary>
public class SBV_Droedeldruid_WaitingOnSpellOne_Loader : StoryBehaviourLoader
{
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
            // Counts any completed condition, not SpellOne by name; the spell behaviour completes
            // SpellOne before forcing this check.
            return GameController.Story.QuestMan.GetQuest(QuestId.VA2_HelpDelton).NbCompletedConditions >= 1;
        }
    }

    public override void SetActiveStoryState()
    {
        bool isMapRead = false;
        Lornevel.Story.Actor book = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.BookShrink);
        // When the book actor is not found, the flag stays false and Delton only gives the mission
        // dialog.
        if (book != null)
        {
            isMapRead = book.State.GetBool("bookread");
        }

        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        Actor.State.SpawnPoint = "DroedeldruidDelton";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Only after the book is read does clicking open the spell dialog, whose ending node the
        // behaviour evaluates.
        if (isMapRead)
        {
            //Magic spell 1
            parameters.HighlightOnStart = true;
            parameters.OnClickDialog = DialogNames.VA2_DroedeldruidUseIconSpreuk;
        }
        else
        {
            //Droedeldruid dialoog
            parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieHulp;
        }
        // Names the behaviour that checks the spell dialog's node.
        Actor.State.CurrentBehaviour = "SBV_Droedeldruid_WaitingOnSpellOne";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Droedeldruid_WantsToGrowAgain_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
