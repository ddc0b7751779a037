/*
 * Mounts Micky on the swing when spawned at MickyNotBlocking. While enabled, it listens for one
 * specific dialog to end and then has the actor re-run its loader check. Subscribing in OnEnable
 * and unsubscribing in OnDisable ties the listener to the component's active time.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Micky_Idle : StoryBehaviour
{
    protected override void DoInit()
    {
        if (Actor.State.SpawnPoint == "MickyNotBlocking")
        {
            GetComponent<Squirrel>().MountSwing();
        }
    }

    void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer)
        {
            return;
        }

        Actor.ForceLoaderCheck();
    }
}
