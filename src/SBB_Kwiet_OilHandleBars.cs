/*
 * Runs Kwiet's handlebar task. Before the handlebar quest is assigned, Kwiet is highlighted and a
 * click plays the mission dialog. The end of that dialog assigns the quest and adds a
 * LubricatingOil target; if the quest is already assigned, init adds the target directly. Picking
 * an item destroys the target, assigns the chord oil quest, completes the oiled-handlebars
 * condition and removes the item. The save callback then starts the next dialog and rechecks the
 * loader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBB_Kwiet_OilHandleBars : StoryBehaviour
{
    private BackpackItemTarget target;

    protected override void DoInit()
    {
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.BA4_OilHandlebarsKwiet))
        {
            Actor.Highlighted = true;
        }
        else
        {
            AddUseIcon();
        }
    }

    protected override void OnClickInRange()
    {
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog) { return; }
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        // The quest is assigned through the dialog's shared request, and again through its own
        // StateSaveRequest, which is executed straight away.
        GameController.Story.QuestMan.AssignQuest(QuestId.BA4_OilHandlebarsKwiet, args.ssr);
        StateSaveRequest s = new StateSaveRequest();
        GameController.Story.QuestMan.AssignQuest(QuestId.BA4_OilHandlebarsKwiet, s);
        s.Execute();
        Actor.Highlighted = false;
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        if (target != null) { return; }
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = 0;
        target.Init(Info.UseIconAnchor, ActorId.LubricatingOil);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // The chord oil quest assigned here is what makes IsReadyForNextBehaviour of
        // SBB_Kwiet_OilHandleBars_Loader true.
        Destroy(target);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA4_GetChordOilKwiet, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(
            QuestId.BA4_OilHandlebarsKwiet,
            QuestConditions.BA4_OilHandlebarsKwiet.OiledHandleBars,
            ipp.ssr
        );
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        ipp.ssr.AddCallback(result =>
        {
            // BA4_KwietUseIconOlie is also the dialog that SBB_Kwiet_ChordOil_Loader sets as
            // CurrentDialog.
            GameController.Story.DialogMan.StartDialog(DialogNames.BA4_KwietUseIconOlie);
            Actor.ForceLoaderCheck();
        });
    }
}
