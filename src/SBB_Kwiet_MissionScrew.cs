/*
 * Runs Kwiet's screw mission. If the compass quest is not assigned yet, he is highlighted, and
 * ending his dialog assigns the quest and adds a use icon for the Screw of Vitality. If it is
 * already assigned, the icon is added at once. A picked screw is removed and the repair condition
 * completed on the pick's save request. After the save, the target is destroyed, the follow-up
 * dialog starts and the loader is re-checked.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Kwiet_MissionScrew : StoryBehaviour
{
    private BackpackItemTarget target;

    protected override void DoInit()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA5_RepairCompassKwiet)) { Actor.Highlighted = true; }
        else { AddUseIcon(); }
    }

    protected override void OnClickInRange()
    {
        // Clicking always replays the dialog, even after the quest is assigned, so
        // OnDialogFinished can run more than once.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA5_RepairCompassKwiet, args.ssr);
        Actor.Highlighted = false;
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        // Guards against a second target component when the dialog is replayed after the icon
        // exists.
        if (target != null) { return; }
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = 0;
        target.Init(Info.UseIconAnchor, ActorId.ScrewOfVitality);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA5_RepairCompassKwiet, QuestConditions.BA5_RepairCompassKwiet.RepairdCompass, ipp.ssr);
        // Deferred until the save completes, so the target stays in place while removal and
        // condition are persisted.
        ipp.ssr.AddCallback(result =>
            {
                Destroy(target);
                GameController.Story.DialogMan.StartDialog(DialogNames.BA5_KwietUseIconVijsVanVitaliteit);
                Actor.ForceLoaderCheck();
            });
    }
}
