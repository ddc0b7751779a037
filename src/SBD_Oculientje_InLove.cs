/*
 * Runs Oculientje's in-love scene. The actor is highlighted and, while not suspended, plays a Talk
 * animation every 13 to 15 seconds. A click in range starts the dialog that was read from the
 * actor at init. When that dialog ends, the behaviour stops listening, drops the highlight,
 * enables the actor's oneliners and destroys itself.
 */
using UnityEngine;
using System.Collections;

using Lornevel;
using Lornevel.Story;

public class SBD_Oculientje_InLove : StoryBehaviour
{
    private string dialogName;

    /// <summary>
    /// Starts at zero, so the first Talk fires on the first unsuspended frame.
    /// </summary>
    private float talkTriggerTime;
    private float minTalkAnimDelay = 13.0f;
    private float maxTalkAnimDelay = 15.0f;

    protected override bool PreLoadOneliners { get { return true; } }

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        dialogName = Actor.CurrentDialog;

        StartCoroutine(RunMyBehaviour());

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    protected override void OnClickInRange()
    {
        GameController.Story.StartDialog(dialogName);
    }

    private IEnumerator RunMyBehaviour()
    {
        while (true)
        {
            while (Suspended)
            {
                yield return null;
            }

            while (Time.time < talkTriggerTime)
            {
                yield return null;
            }

            animator.SetTrigger("Talk");
            // For example, at Time.time 100 the next trigger falls between 113 and 115.
            talkTriggerTime = Time.time + Random.Range(minTalkAnimDelay, maxTalkAnimDelay);

            yield return null;
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Ends of other dialogs are ignored.
        if (args.dialog != dialogName)
        {
            return;
        }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        Actor.Highlighted = false;
        actorOneliners.enabled = true;

        Destroy(this);
    }
}
