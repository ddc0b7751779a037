/*
 * Lets the actor close the act. It is highlighted only while every end-of-act condition holds and
 * BA3_SchrijfwijzeEindeAct has not finished. A dialog-end listener, kept from Awake to OnDestroy,
 * watches BA3_Gatekeeper. When that dialog ends on node 23 or 24, a coroutine waits until no
 * DialogPanel is active and then starts BA3_SchrijfwijzeEindeAct.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class SBB_Schrijfwijze_Gatekeeper : StoryBehaviour
{
    /// <summary>
    /// True only when BA3_FindSecretPaperSpybond and BA3_HelpNightmareHorses are assigned,
    /// BA1_KorbinRemeberDream and BA3_CleanPathway are completed, and the interviews monitor
    /// reports done.
    /// </summary>
    private bool IsEndOfAct
    {
        get
        {
            QuestManager qm = GameController.Story.QuestMan;
            return qm.IsAssigned(QuestId.BA3_FindSecretPaperSpybond)
                && qm.IsAssigned(QuestId.BA3_HelpNightmareHorses)
                && qm.IsCompleted(QuestId.BA1_KorbinRemeberDream)
                && qm.IsCompleted(QuestId.BA3_CleanPathway)
                && FindOutSecretLornevelTreeMonitor.Ba3InterviewsDone();
        }
    }

    protected override void DoInit()
    {
        Actor.Highlighted = IsEndOfAct && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SchrijfwijzeEindeAct);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }
    
    public void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    public void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_Gatekeeper)
        {
            // Only these two end nodes lead on to the end-of-act dialog; any other ending does
            // nothing.
            if (args.node == 23 || args.node == 24)
            {
                StartCoroutine(StartEndActDialog());
            }
        }
    }

    private IEnumerator StartEndActDialog()
    {
        // Resumes once per frame until the dialog panel closes, so the new dialog never starts
        // while the previous one is still shown.
        while (MonoSingleton<UIController>.Instance.GetActivePanel("DialogPanel") != null)
        {
            yield return null;
        }
        GameController.Story.DialogMan.StartDialog(DialogNames.BA3_SchrijfwijzeEindeAct);
    }
}
