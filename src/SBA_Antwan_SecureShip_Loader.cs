/*
 * Puts Antwan at the shipwreck with the secure-ship dialog on click, highlighted until that dialog
 * has finished. It moves on once the ship quest is completed or every sand heap is gone. It
 * rechecks its loader on each heap-removed message so the heap path is noticed.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Antwan_SecureShip_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Becomes false once the secure-ship dialog has been finished, after which the click dialog
    /// stays but highlighting is dropped.
    /// </summary>
    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_AntwanSecureDangerousShip);

    /// <summary>
    /// Either condition is enough: completing the quest or clearing every sand heap.
    /// </summary>
    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA1_SecureDangerousShip) ||
                                                    SBA_SandHeapBehaviour.AreAllSandHeapsRemoved();

    protected override string NextStoryStateLoader => "SBA_Antwan_AfterSecureShipHeapsGone_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "AntwanShipwreckIdlewaterSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA1_AntwanSecureDangerousShip;
        if (!ActiveInStory)
        {
            return;
        }

        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    private void Awake()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy ties the listener to this
        // component's lifetime.
        Messenger.AddListener<ActorMessageArgs>(SBA_SandHeapBehaviour.SandHeapRemoved, OnSandHeapRemoved);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(SBA_SandHeapBehaviour.SandHeapRemoved, OnSandHeapRemoved);
    }

    /// <summary>
    /// Each removed heap makes the actor re-evaluate, so IsReadyForNextBehaviour is read again
    /// after every heap.
    /// </summary>
    private void OnSandHeapRemoved(ActorMessageArgs arg)
    {
        Actor.ForceLoaderCheck();
    }
}
