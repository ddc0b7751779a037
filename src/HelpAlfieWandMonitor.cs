/*
 * Tracks Alfie's wand quest and keeps the wood-types checklist in the backpack in step with which
 * wood sticks the player holds or has already handed in. Quest, dialog and backpack events arrive
 * through Messenger. Every checklist change goes through UpdateChecklist and is saved through a
 * StateSaveRequest, either a new one or the one carried by the quest message. The backpack
 * listener is attached only while the quest is active: at start if it already is, otherwise on
 * assignment. It is detached on completion, after one final checklist pass.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class HelpAlfieWandMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.VA4_HelpAlfieWand;

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_DistributeSugarBeans);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Alfie };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Alfie };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new[] { ActorId.ListTypesOfWood };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        // The quest and dialog listeners are always attached. Backpack tracking and the first sync
        // are skipped unless the quest is active, so a quest that is unassigned or already
        // finished leaves the checklist alone.
        if (!GameController.Story.QuestMan.IsActive(AssociatedQuest))
        {
            return;
        }

        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);

        // Loading into an active quest syncs the checklist once right away instead of waiting for
        // a backpack change.
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();
    }



    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA4_AlfieMissieBlussenDoneEnMissieKleur)
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Crocodile).ForceLoaderCheck();
        }
    }

    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();
    }

    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack bp = GameController.Story.BackPack;

        // Without the wood-types list in the backpack there is nothing to tick, and nothing is
        // queued into ssr.
        if (!bp.ContainsActorByObjectId(ActorId.ListTypesOfWood))
        {
            return;
        }

        Actor list = bp.GetFirstActorByObjectId(ActorId.ListTypesOfWood);

        CheckIfHasStickOrHasHandedIn(QuestConditions.VA4_CollectWoodTypes.Chestnut, ActorId.ChestNut, list, ssr);
        CheckIfHasStickOrHasHandedIn(QuestConditions.VA4_CollectWoodTypes.Ash, ActorId.AshWood, list, ssr);
        CheckIfHasStickOrHasHandedIn(QuestConditions.VA4_CollectWoodTypes.Mahogany, ActorId.Mahogany, list, ssr);
    }

    private void CheckIfHasStickOrHasHandedIn(string stickName, ActorId stickId, Actor list, StateSaveRequest ssr)
    {
        // An item stays ticked while its stick is in the backpack or once its condition on the
        // VA4_CollectWoodTypes quest is completed; otherwise it is taken off. For example, with
        // the Ash condition completed and no AshWood held, Ash stays ticked. With neither, it is
        // removed.
        Quest collectWoodTypes = GameController.Story.QuestMan.GetQuest(QuestId.VA4_CollectWoodTypes);
        if (GameController.Story.BackPack.ContainsActorByObjectId(stickId) || collectWoodTypes.HasCompletedCondition(stickName))
        {
            ActorState.EnsureItemOnChecklist(list, stickId, ssr);
        }
        else
        {
            ActorState.RemoveItemFromChecklist(list, stickId, ssr);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            // Backpack tracking stops first. The last sync then joins the completion message's
            // save request instead of running its own.
            Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
            UpdateChecklist(args.ssr);
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
            UpdateChecklist(args.ssr);
        }
    }
}
