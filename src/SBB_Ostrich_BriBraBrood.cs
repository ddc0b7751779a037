/*
 * Takes the bribra bread from the player at the ostrich. Init adds a backpack target. A wrong
 * bread plays a refusal dialog and keeps the target; the right bread removes the target and starts
 * the current dialog. When that dialog ends, the stored item leaves the backpack, the bread recipe
 * actor is marked discardable by hand and added to the save request, and the loader is rechecked.
 */
using Lornevel.Story;
using UnityEngine;

public class SBB_Ostrich_BriBraBrood : StoryBehaviour
{
    private BackpackItemTarget _target;
    /// <summary>
    /// Carries the item id from OnItemPicked to OnDialogFinished, because the item is only removed
    /// after the dialog.
    /// </summary>
    private string _pickedId;

    protected override void DoInit()
    {
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.Init(Info.UseIconAnchor, ActorId.Bribrabread);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        if (!OstrichFoamEggMonitor.IsBriBraBread(pickedParams.pickedItem))
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA4_StruisvogelsUseIconVerkeerdBrood);
            return;
        }
        Destroy(_target);
        _pickedId = pickedParams.pickedItem.Id;
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.BackPack.Remove(_pickedId, args.ssr);
        Lornevel.Story.Actor recipeBriBraBread = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.RecipeBriBraBread);
        recipeBriBraBread.State.SetBool("discardbyhandenabled", true);
        args.ssr.Add(recipeBriBraBread.State);
        Actor.ForceLoaderCheck();
    }

    protected override void OnClickInRange()
    {
        // A plain click only replays the bread mission dialog; handing over the bread goes through
        // the item target.
        GameController.Story.DialogMan.StartDialog(DialogNames.BA4_StruisvogelGeeftMissieBrood);
    }
}
