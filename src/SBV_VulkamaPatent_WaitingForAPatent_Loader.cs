/*
 * Keeps the actor at the volcano with the patent mission dialog on click until VA4_GetPatent is
 * completed. The Patent handover is set up only after the VA4_HapUseIconTaart dialog is finished.
 * The loader never reports readiness, and SetNextStoryState does nothing.
 */
using Lornevel.Story;

public class SBV_VulkamaPatent_WaitingForAPatent_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetPatent);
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
        Actor.State.SpawnPoint = "VulkamaPatent";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        dsbp.OnClickDialog = DialogNames.VA4_VulkamaPatentGeeftMissiePatent;

        // Before that dialog is finished, only the click dialog is set and the Patent handover
        // stays unset, even if a Patent is already carried.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_HapUseIconTaart))
        {
            dsbp.UseIconItem = ActorId.Patent;
            dsbp.ForceLoaderOnItem = true;
            dsbp.OnItemDialog = DialogNames.VA4_VulkamaPatentUseIconPatent;
            dsbp.ActionsOnItem.AddItemToRemove(ActorId.Patent);
            dsbp.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_GetPatent, QuestConditions.VA4_GetPatent.Patent);
        }
    }

    public override void SetNextStoryState()
    {
    }
}
