/*
 * Keeps the actor at the volcano until VA4_GetRollerblades is completed, and picks its click
 * dialog by whether VA4_PostduifMinigameWon is finished; SBV_Norman_WantsToSendYourMail starts
 * that dialog after a won minigame. The loader never reports readiness, and SetNextStoryState does
 * nothing.
 */
using Lornevel.Story;

public class SBV_VulkamaRollerblades_WaitingForRollerblades_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetRollerblades);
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
        Actor.State.SpawnPoint = "VulkamaRollerblades";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.OnClickDialog = DialogNames.VA4_VulkamaRollerbladesGatekeeper;

        // Before the win the rollerblades mission dialog plays; afterwards the gatekeeper dialog
        // plays, and the actor is highlighted until that dialog runs.
        if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_PostduifMinigameWon))
        {
            dsbp.OnClickDialog = DialogNames.VA4_VulkamaRollerbladesGeeftMissieRolschaatsen;
        }
        else
        {
            dsbp.OnClickDialog = DialogNames.VA4_VulkamaRollerbladesGatekeeper;
            dsbp.HighlightOnStart = true;
            dsbp.DisableHighlightOnDialog = true;
        }   
    }

    public override void SetNextStoryState()
    {
    }
}
