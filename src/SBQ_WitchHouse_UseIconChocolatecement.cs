/*
 * Witch-house step where chocolate cement from the backpack repairs the house. DoInit shows the
 * melted house and adds one backpack target for ChocolateCement. Picking the item removes the
 * target, completes RepairedHouse and removes the item on one save request. The request's callback
 * starts the closing dialog, whose end forces a loader check.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_WitchHouse_UseIconChocolatecement : StoryBehaviour
{
    private static readonly ActorId UseIconItem = ActorId.ChocolateCement;

    private WitchHouse witchHouse;

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        witchHouse = GetComponent<WitchHouse>();
        witchHouse.SetState(WitchHouse.HouseStates.Melted);
        CreateTargetIfNeeded();
    }

    private void CreateTargetIfNeeded()
    {
        if (target != null)
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, UseIconItem);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        GameController.Story.QuestMan.CompleteCondition(QuestId.QA5_RepairHouse, QuestConditions.QA5_RepairHouse.RepairedHouse, ipp.ssr);
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        ipp.ssr.AddCallback(result =>
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA5_HeksHuisDone);
            // Subscribes inside the callback, after the dialog has started. The handler reacts to
            // the first dialog end it receives and unsubscribes itself.
            Messenger.AddListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
        });
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        Messenger.RemoveListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
        Actor.ForceLoaderCheck();
    }
}
