/*
 * Holds Kosmon at the teaching spot in the classroom scene, with no behaviour, until the dialog
 * PA3_QueenViennaTalksMortenAndElov has finished. A listener on ended dialogs forces a loader
 * evaluation right after that dialog, so the readiness check is repeated immediately.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for starting Kosmon scene in act 3.
/// </summary>
public class SBP_Kosmon_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_QueenViennaTalksMortenAndElov);

    protected override string NextStoryStateLoader => "SBP_Kosmon_SearchKronmanHouse_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "KosmonTeachNav";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Every ended dialog reaches this handler; only the dialog that the readiness check tests
        // causes a forced evaluation.
        if (args.dialog == DialogNames.PA3_QueenViennaTalksMortenAndElov)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
}
