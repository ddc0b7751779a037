using Lornevel;
using Lornevel.Story;
using UnityEngine;

/**
 * @brief This story behaviour implements the dynamic usage of the tin tube
 *	in Boskoeien's Nightmares (script node 14)
 * 	<p> This behaviour will automatically be destroyed if the milk needed for the elixir
 * has been used </p>
 */
public class SBB_ForestCow_Tube : StoryBehaviour
{
    /// <summary>
    /// Created lazily by CreateTarget; it stays null until the tube dialog has finished.
    /// </summary>
    BackpackItemTarget target;

    /// <summary>
    /// Highlight stays on until the current dialog is done. On reload after the tube dialog, the
    /// target is recreated so the tin can still be used.
    /// </summary>
    protected override void DoInit()
    {
        DialogManager dm = GameController.Story.DialogMan;
        if(!dm.IsDialogFinished(Actor.CurrentDialog))
            Actor.Highlighted = true;
        if (dm.IsDialogFinished(DialogNames.BA2_BoskoeienTube))
            CreateTarget();
    }

    /**
     * @brief Called when the player clicks on the target (automatically) and
     * starts the conversation
     */
    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    /**
     * @brief logic for when the dialogs contained within the Actor finish
     * @param args The arguments of the finished dialog
     */
    void OnDialogFinished(DialogMessageArgs args)
    {
        // The first dialog ends in the tin-use step: stop highlighting and accept the tin as a
        // backpack target.
        if (args.dialog == DialogNames.BA2_BoskoeienTube)
        {
            Actor.Highlighted = false;
            CreateTarget();
        }
        // After the tin is used, the milk is handed out. The loader is rechecked only once that
        // save completes, because the loader's ActiveInStory depends on this dialog being
        // finished.
        if (args.dialog == DialogNames.BA2_BoskoeienUseIconTube)
        {
            Actor hap = GameController.Story.ActorMan.FindActorByObjectId(ActorId.AppleMilk);
            // WhenNew adds the item only if the player does not already hold it, so replaying the
            // dialog does not duplicate the milk.
            hap.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
            args.ssr.AddCallback((result) =>
            {
                Actor.ForceLoaderCheck();
            });
        }
    }

    /// <summary>
    /// Guarded so repeated calls from DoInit and OnDialogFinished never add a second
    /// BackpackItemTarget component.
    /// </summary>
    private void CreateTarget()
    {
        if (target != null)
            return;

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Tin);
    }

    /// <summary>
    /// The target is removed first so the tin cannot be dropped twice. The follow-up dialog starts
    /// only after the tin's removal has been saved.
    /// </summary>
    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        ipp.ssr.AddCallback(_ => GameController.Story.DialogMan.StartDialog(DialogNames.BA2_BoskoeienUseIconTube));
    }

    /// <summary>
    /// Called when the game object is enabled again after being previously disabled
    /// </summary>
    private void OnEnable()
    {
        // Listening only while enabled, so a disabled actor ignores dialog-ended messages from
        // other characters.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Called when the game object is disabled
    /// </summary>
    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
}
