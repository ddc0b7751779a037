/*
 * Base for the search-message drop at one character: it attaches a SearchMessage drop target on
 * init and takes a dropped message only if it carries an "image" value. Subclasses supply the
 * board state id and the quest condition, and may override AddUseIcon. A taken message is removed,
 * the target is destroyed, the image is copied to the board, the condition is completed, and the
 * actor's dialog plays; when that dialog ends, a loader check is forced.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public abstract class SBB_SearchMessage : StoryBehaviour
{
    protected BackpackItemTarget target;
    string receivedImage;
    protected abstract string ConditionToComplete { get; }
    protected abstract string BoardStateId { get; }

    protected override void DoInit()
    {
        AddUseIcon();
    }

    protected virtual void AddUseIcon()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.SearchMessage);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        if (!ipp.pickedItem.State.HasValue("image"))
        {
            // Without an image, the player speaks the next uncoloured one-liner, and both the item
            // and the drop target stay.
            PlayerOneliners.SpeakOneliner(SpreadSearchMessageMonitor.NotColoredOneliners.Next());
            return;
        }

        receivedImage = ipp.pickedItem.State.GetString("image");
        // From here the message is consumed even if its image string turns out empty.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

        Destroy(target);

        // An empty image still completes the condition, but leaves the board's image unchanged.
        if (!string.IsNullOrEmpty(receivedImage))
        {
            Actor board = GameController.Story.ActorMan.GetActorByStateId(BoardStateId);
            board.State.SetString("image", receivedImage);
            // The board state goes into the same save request as the item removal and the
            // condition.
            ipp.ssr.Add(board.State);
        }

        GameController.Story.QuestMan.CompleteCondition(QuestId.BA5_SpreadSearchMessage, ConditionToComplete, ipp.ssr);
        Messenger.AddListener(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == Actor.CurrentDialog)
        {
            Messenger.RemoveListener(Messages.DialogEnded, OnDialogFinished);
            Actor.ForceLoaderCheck();
        }
    }
}
