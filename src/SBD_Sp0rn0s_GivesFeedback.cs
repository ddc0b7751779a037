/*
 * Speurneus after the throwing mini-game starts: highlighted until DA5_SubmissieWaterballonnen is
 * finished, he plays that dialog on click unless a teleport has begun. Ending that dialog on node
 * 7 or 11 stores "finishedendnode", which the loader's ready test reads, and starts the teleport.
 * Winning the throw game completes the DA5_DriveAwayPenguins condition once and highlights the
 * actor again.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_Sp0rn0s_GivesFeedback : StoryBehaviour
{
    /// <summary>
    /// Set by Teleport; while it is true, clicks start no dialog.
    /// </summary>
    private bool teleporting;

    private string animationTriggerName = "IdleNeutral";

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

        animator.SetTrigger(animationTriggerName);
    }

    protected override void OnClickInRange()
    {
        if (!teleporting)
        {
            GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
        }
    }

    #endregion Unity methods

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_SubmissieWaterballonnen)
        {
            Actor.Highlighted = false;

            // Any other end node only removes the highlight and leaves the dialog state without
            // the flag.
            if (args.node == 7 || args.node == 11)
            {
                var waterBalloonDialog = GameController.Story.DialogMan.GetDialogState(DialogNames.DA5_SubmissieWaterballonnen);
                waterBalloonDialog.SetBool("finishedendnode", true);
                args.ssr.Add(waterBalloonDialog);

                Teleport();
            }
        }
    }

    private void Teleport()
    {
        teleporting = true;
        InitiateTeleport();
    }

    private void OnThrowGameEnded(bool won)
    {
        if (won)
        {
            // The completed check keeps the condition from being recorded again on a later win.
            if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins))
            {
                var ssr = new StateSaveRequest();
                GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_DriveAwayPenguins, QuestConditions.DA5_DriveAwayPneguins.DroveAwayPenguins, ssr);
                ssr.Execute();
            }

            // The highlight returns after a win, even though the dialog's end turned it off.
            Actor.Highlighted = true;
        }
    }
}
