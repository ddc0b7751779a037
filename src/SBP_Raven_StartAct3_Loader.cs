/*
 * Keeps the raven out of any scene, spawn point or behaviour by setting all three to empty until
 * the Restore Timeline quest is assigned, then names the eagle introduction loader next.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Raven_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Raven_IntroduceEagle_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake()
    {
        // The end of every dialog, whatever its name, triggers a loader check, so the quest
        // assignment is noticed right after a dialog closes; OnDestroy removes the listener.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        Actor.ForceLoaderCheck();
    }
}
