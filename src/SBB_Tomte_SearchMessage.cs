/*
 * Waits for a SearchMessage to be used on Tomte. A message without an image value stays in the
 * backpack and only triggers a oneliner. Otherwise the message is removed, a non-empty image is
 * copied to the search board's state, and the Tomte condition is completed, all in one save
 * request. After saving, the icon is removed and the current dialog runs; when it ends, the actor
 * re-checks its loader.
 */
using System;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_SearchMessage : StoryBehaviour
{
    private BackpackItemTarget target;
    private string receivedImage;

    protected override void DoInit()
    {
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        target = this.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.SearchMessage);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        if (!ipp.pickedItem.State.HasValue("image"))
        {
            // The icon is kept on this path, so another message can be tried.
            PlayerOneliners.SpeakOneliner(SpreadSearchMessageMonitor.NotColoredOneliners.Next(), 1, true);
            return;
        }
        receivedImage = ipp.pickedItem.State.GetString("image");

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        if (!String.IsNullOrEmpty(receivedImage))
        {
            var boardState = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.TomteSearchBoard).State;
            boardState.SetString("image", receivedImage);
            // The board state joins the same request, so it saves together with the removal and
            // condition.
            ipp.ssr.Add(boardState, false);
        }
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA5_SpreadSearchMessage, QuestConditions.BA5_SpreadSearchMessage.Tomte, ipp.ssr);

        ipp.ssr.AddCallback(result =>
        {
            Destroy(target);
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
            return;
        });
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }
        // Unsubscribing before ForceLoaderCheck stops a later dialog end from triggering it again.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.ForceLoaderCheck();
    }
}
