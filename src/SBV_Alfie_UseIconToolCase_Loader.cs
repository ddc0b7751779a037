/*
 * Keeps Alfie at the omnimaat in the swamp until VA5_FixOmnimaat is completed, then leaves the
 * actor idle there until VA5_FillFueltank completes and the party loader takes over. While the
 * quest is open, a click replays the mission dialog. The tool case is accepted only after the
 * BookFixOmnimaat actor's bookread flag is set. Using it completes FixedOmnimaat, removes the tool
 * case and switches to the SBV_Alfie_UseIconToolCase behaviour.
 */
using Lornevel.Story;

public class SBV_Alfie_UseIconToolCase_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixOmnimaat); }
    }

    /// <summary>
    /// Returns false when no book actor is found, so a missing book keeps the tool-case option off.
    /// </summary>
    private bool ReadBook
    {
        get
        {
            Actor book = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookFixOmnimaat);
            if (book != null)
            {
                return book.State.GetBool("bookread");
            }
            return false;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBV_Alfie_OnParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.VA5_FillFueltank); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointAlfieAtOmnimaat";
        // Once the quest is done, dialog and behaviour are cleared, so the actor stands idle until
        // the fuel tank quest finishes.
        if (!ActiveInStory)
        {
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
        else
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.VA5_AlfieGeeftMissieOmnimaat;
            // Without the book read, only the click dialog is set and CurrentBehaviour is left as
            // it was.
            if (ReadBook)
            {
                parameters.UseIconItem = ActorId.ToolCase;
                parameters.OnItemDialog = DialogNames.VA5_AlfieUseIconToolCase;
                parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA5_FixOmnimaat, new string[] { QuestConditions.VA5_FixOmnimaat.FixedOmnimaat });
                parameters.ActionsOnItem.AddItemToRemove(ActorId.ToolCase);
                Actor.State.CurrentBehaviour = "SBV_Alfie_UseIconToolCase";
            }
        }
    }
}
