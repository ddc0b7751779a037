/*
 * Speurneus in his wet state before the mini-game: he plays the "Wet" trigger, enables
 * DrenchActor, stays highlighted until DA5_DealSpeurneus_SubmissieWaterballonnen is finished and
 * plays it on click. When the throw game ends, a loader check is forced whatever the result. A win
 * also completes the DA5_DriveAwayPenguins condition if the quest is not yet complete.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_Sp0rn0s_LostTelepolser : StoryBehaviour
{
    private string animationTriggerName = "Wet";

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
    }

    #region Unity methods

    protected override void DoInit()
    {
        actorOneliners.enabled = false;

        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.State.CurrentDialog))
        {
            Actor.Highlighted = true;
        }

        GetComponent<UnityEngine.Animator>().SetTrigger(animationTriggerName);
        // Found with GetComponentInChildren, so DrenchActor may sit on this object or on a child.
        GetComponentInChildren<DrenchActor>().enabled = true;
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
    }

    #endregion Unity methods

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen)
        {
            Actor.Highlighted = false;
        }
    }

    private void OnThrowGameEnded(bool won)
    {
        // Forced on any outcome, since the loader's ready test reads the "startedminigame" scene
        // flag rather than the win.
        Actor.ForceLoaderCheck();

        if (won && !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins))
        {
            var ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_DriveAwayPenguins, QuestConditions.DA5_DriveAwayPneguins.DroveAwayPenguins, ssr);
            ssr.Execute();
        }
    }
}
