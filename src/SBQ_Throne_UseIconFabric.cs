/*
 * Throne step where fabric from the backpack is used on the throne. DoInit subscribes to
 * quest-completed and dialog-ended messages and adds one backpack target for Fabric. Picking the
 * item removes the target, reskins the throne, removes the item and completes the polish condition
 * on one save request. When QA5_PolishThrone completes, a dialog starts, and its end forces a
 * loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Throne_UseIconFabric : StoryBehaviour
{
    private ThroneBehaviour throne;

    private BackpackItemTarget target;

    /// <summary>
    /// Stops a repeated DoInit from subscribing twice. It is never reset, and OnDestroy removes
    /// both listeners.
    /// </summary>
    private bool listening;

    protected override void DoInit()
    {
        if (!listening)
        {
            listening = true;
            Messenger.AddListener<QuestMessageArgs>(global::Messages.QuestCompleted, OnQuestCompleted);
            Messenger.AddListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
        }
        CreateIconIfNeeded();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(global::Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
    }

    private void CreateIconIfNeeded()
    {
        // Only one target exists per behaviour; a repeated DoInit reuses it.
        if (target != null)
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Fabric);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        throne = GetComponent<ThroneBehaviour>();
        throne.SetSkin("Fabric");

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA5_PolishThrone, QuestConditions.QA5_PolishThrone.PolishedThrone, ipp.ssr);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.QA5_PolishThrone)
        {
            // Unsubscribes before starting the dialog, so a repeated quest-completed message
            // cannot start it again.
            Messenger.RemoveListener<QuestMessageArgs>(global::Messages.QuestCompleted, OnQuestCompleted);
            GameController.Story.DialogMan.StartDialog(DialogNames.QA5_LiesjeUseIconStof);
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA5_LiesjeUseIconStof)
        {
            return;
        }

        Actor.ForceLoaderCheck();
    }
}
