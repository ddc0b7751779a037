/*
 * Base story behaviour that highlights its actor and starts the actor's current dialog when
 * clicked in range. When that dialog ends on an accepted node, it puts a named item into the
 * backpack. If no accepted nodes are listed, any end node counts.
 */
namespace Lornevel.Story
{
    public abstract class SB_GiveSomethingAfterDialog : global::StoryBehaviour
    {
        protected abstract string StateIdOfItemToGive { get; }
        /// <summary>
        /// Null means any end node counts. Otherwise args.node must equal one entry: with {3, 5},
        /// the item is given only when the dialog ends at node 3 or 5.
        /// </summary>
        protected abstract int[] AcceptedDialogNodes { get; }

        protected override void DoInit()
        {
            Actor.Highlighted = true;
        }

        protected override void OnClickInRange()
        {
            // Subscribes before starting the dialog so the end message cannot be missed. The
            // handler unsubscribes itself once the matching dialog ends.
            Messenger.AddListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
            global::GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        }

        private void OnDialogFinished(DialogMessageArgs args)
        {
            // Ends of other dialogs are ignored, and the listener stays in place.
            if (args.dialog != Actor.CurrentDialog)
            {
                return;
            }
            Messenger.RemoveListener<DialogMessageArgs>(global::Messages.DialogEnded, OnDialogFinished);
            if (AcceptedDialogNodes == null)
            {
                GiveItem(args.ssr);
                return;
            }
            for (int i = 0; i < AcceptedDialogNodes.Length; i++)
            {
                if (AcceptedDialogNodes[i] == args.node)
                {
                    GiveItem(args.ssr);
                    break;
                }
            }
        }

        /// <summary>
        /// Highlight goes off even when nothing is added. Adding is skipped if the backpack already
        /// holds that actor's object id, and the loader check runs from the save request's
        /// callback.
        /// </summary>
        private void GiveItem(StateSaveRequest ssr)
        {
            Actor.Highlighted = false;
            Actor itemActor = global::GameController.Story.ActorMan.FindActorByName(StateIdOfItemToGive);
            if (!global::GameController.Story.BackPack.ContainsActorByObjectId(itemActor.ActorId))
            {
                itemActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
                ssr.AddCallback(result =>
                {
                    Actor.ForceLoaderCheck();
                });
            }
        }
    }
}
