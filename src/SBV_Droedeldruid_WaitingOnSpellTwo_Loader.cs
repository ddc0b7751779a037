/// <summary>
/// Places Delton in the cave with the SBV_Droedeldruid_WaitingOnSpellTwo behaviour. His click
/// dialog depends on the "bookread" flag of the BookGrimoire actor. Once VA2_HelpDelton has at
/// least two completed conditions, the actor moves to SBV_Droedeldruid_WantsObsidian_Loader.
/// </summary>
public class SBV_Droedeldruid_WaitingOnSpellTwo_Loader : StoryBehaviourLoader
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
            // After SpellOne gives 1, SpellTwo raises the count to 2 and meets this test.
            return GameController.Story.QuestMan.GetQuest(QuestId.VA2_HelpDelton).NbCompletedConditions >= 2;
        }
    }

    public override void SetActiveStoryState()
    {
        bool isMapRead = false;
        Lornevel.Story.Actor book = GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.BookGrimoire);
        if (book != null)
        {
            // A missing book actor counts as unread, so only the mission dialog is offered.
            isMapRead = book.State.GetBool("bookread");
        }

        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        Actor.State.SpawnPoint = "DroedeldruidDelton";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        if (isMapRead)
        {
            //Magic spell 2
            parameters.HighlightOnStart = true;
            // Clicking opens the second spell dialog, whose nodes 4 and 5 the behaviour accepts.
            parameters.OnClickDialog = DialogNames.VA2_DroedeldruidUseIconSpreuk2;
        }
        else
        {
            //Droedeldruid dialoog
            parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieVergroten;
        }
        // Names the behaviour that shrinks Delton and checks the spell dialog's node.
        Actor.State.CurrentBehaviour = "SBV_Droedeldruid_WaitingOnSpellTwo";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Droedeldruid_WantsObsidian_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
