/*
 * Lets Kwiet take the chord oil. A backpack target for ChordOil is added after Kwiet's dialog
 * ends, or straight away at init if the chord oil quest is already assigned. Picking an item
 * removes it from the backpack and completes the delivered-oil condition. The save request's
 * callback then destroys the target, rechecks the loader and starts a closing dialog.
 */
using Lornevel.Story;
using UnityEngine;

public class SBB_Kwiet_ChordOil : StoryBehaviour
{
    private BackpackItemTarget target;

    protected override void DoInit()
    {
        if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_GetChordOilKwiet))
        {
            AddUseIcon();
        }
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        // OnDialogFinished skips other dialogs and removes itself only when this actor's dialog
        // ends.
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void AddUseIcon()
    {
        // This guard keeps init and a later dialog end from both adding a target component.
        if (target != null) { return; }
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = 0;
        target.Init(Info.UseIconAnchor, ActorId.ChordOil);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(
            QuestId.BA4_GetChordOilKwiet,
            QuestConditions.BA4_GetChordOilKwiet.DeliveredOil,
            ipp.ssr
        );
        // The cleanup waits in the save request's callback instead of running at once, so the
        // target remains until then.
        ipp.ssr.AddCallback(result =>
        {
            Destroy(target);
            Actor.ForceLoaderCheck();
            GameController.Story.DialogMan.StartDialog(DialogNames.BA4_KwietUseIconStembandolie);
        });
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        AddUseIcon();
    }
}
