/*
 * Lets Esmeralda accept the search message, with the use icon placed on the Kameleon object. If
 * the picked message has no "image" value, the player speaks a not-coloured oneliner and keeps the
 * item. Otherwise the item is removed, its image is copied to Esmeralda's search board, and her
 * quest condition is completed, all queued on the pick's save request. The current dialog then
 * starts, and when it ends the loader is re-checked.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Esmeralda_SearchMessage : EsmeraldaStoryBehaviour
{
    private BackpackItemTarget target;
    private string receivedImage;

    protected override void DoInit()
    {
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        target = Kameleon.AddComponent<BackpackItemTarget>();
        // The component lives on Kameleon, so this points picks back at this behaviour's object.
        target.itemPickedTarget = gameObject;
        target.Init(UseIconObject.transform, ActorId.SearchMessage);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Returns before removal, so the item and the target both stay and the player can try
        // again with a coloured message.
        if (!ipp.pickedItem.State.HasValue("image"))
        {
            PlayerOneliners.SpeakOneliner(SpreadSearchMessageMonitor.NotColoredOneliners.Next(), 1.0f);
            return;
        }

        receivedImage = ipp.pickedItem.State.GetString("image");

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        Destroy(target);

        // An empty image still removes the item and completes the condition; only the board update
        // is skipped.
        if (!string.IsNullOrEmpty(receivedImage))
        {
            var searchBoard = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.EsmeraldaSearchBoard);
            searchBoard.State.SetString("image", receivedImage);
            ipp.ssr.Add(searchBoard.State);
        }

        GameController.Story.QuestMan.CompleteCondition(QuestId.BA5_SpreadSearchMessage, QuestConditions.BA5_SpreadSearchMessage.Esmeralda, ipp.ssr);

        // Registered before StartDialog so the end event of this dialog is not missed.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == Actor.CurrentDialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.ForceLoaderCheck();
        }
    }
}
