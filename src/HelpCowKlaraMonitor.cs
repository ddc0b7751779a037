using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

// Token: 0x02000134 RID: 308
public class HelpCowKlaraMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(HelpCowKlaraMonitor.AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Klara };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            List<ActorId> targets = new List<ActorId> { ActorId.Klara };
            // Clea stays a target until her Theetox ingredient dialog is finished.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA2_CleaIngredientTheetox))
            {
                targets.Add(ActorId.Clea);
            }
            return targets.ToArray();
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new ActorId[]
            {
                ActorId.RecipeTheetox,
                ActorId.CinnamonStick,
                ActorId.Lemon,
                ActorId.Cucumber,
                ActorId.Mint
            };
        }
    }

    // Token: 0x060007FE RID: 2046 RVA: 0x0002BE40 File Offset: 0x0002A040
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
        StateSaveRequest ssr = new StateSaveRequest();
        // Spawning runs before the checklist, and both share one request executed at the end.
        this.ActivateLemonSpawning(ssr);
        this.UpdateChecklist(ssr);
        ssr.Execute();
    }

    // Token: 0x060007FF RID: 2047 RVA: 0x0002BEBC File Offset: 0x0002A0BC
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogFinished));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
    }

    // Token: 0x06000800 RID: 2048 RVA: 0x0002BF30 File Offset: 0x0002A130
    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        this.UpdateChecklist(ssr);
        ssr.Execute();
    }

    // Token: 0x06000801 RID: 2049 RVA: 0x0002BF54 File Offset: 0x0002A154
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backpack = GameController.Story.BackPack;
        if (!backpack.ContainsActorByObjectId(ActorId.RecipeTheetox))
        {
            return;
        }
        Actor recipe = backpack.GetFirstActorByObjectId(ActorId.RecipeTheetox);
        for (int i = 0; i < this.checklistItems.Length; i++)
        {
            // A missing ingredient is taken off the recipe checklist; a present one is ensured on
            // it.
            if (!backpack.ContainsActorByObjectId(this.checklistItems[i]))
            {
                ActorManager actorMan = GameController.Story.ActorMan;
                Actor actor = actorMan.FindActorByObjectId(this.checklistItems[i]);
                ActorState.RemoveItemFromChecklist(recipe, actor.ActorId, ssr);
            }
            else
            {
                Actor ingredient = backpack.GetFirstActorByObjectId(this.checklistItems[i]);
                ActorState.EnsureItemOnChecklist(recipe, ingredient.ActorId, ssr);
            }
        }
    }

    // Token: 0x06000802 RID: 2050 RVA: 0x0002BFFC File Offset: 0x0002A1FC
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)HelpCowKlaraMonitor.AssociatedQuest)
        {
            return;
        }
        Actions.PressedButtonAction("Healthgoeroe");
    }

    // Token: 0x06000803 RID: 2051 RVA: 0x0002C01D File Offset: 0x0002A21D
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA2_KoeKlaraGeeftMissieMelk)
        {
            return;
        }
        // Reloading Clea after Klara's mission dialog lets her appear for the quest.
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Clea).ForceLoaderCheck();
    }

    // Token: 0x06000804 RID: 2052 RVA: 0x0002C04A File Offset: 0x0002A24A
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)HelpCowKlaraMonitor.AssociatedQuest)
        {
            return;
        }
        this.ActivateLemonSpawning(args.ssr);
    }

    // Token: 0x06000805 RID: 2053 RVA: 0x0002C06B File Offset: 0x0002A26B
    private void ActivateLemonSpawning(StateSaveRequest ssr)
    {
        // Only spawns lemons once the quest is assigned; called from start, so it must skip
        // unassigned saves.
        if (GameController.Story.QuestMan.IsAssigned(HelpCowKlaraMonitor.AssociatedQuest))
        {
            GameController.Story.Storage.ActivateItemSpawning(ActorId.Lemon, ssr);
        }
    }

    // Token: 0x04000ABF RID: 2751
    private ActorId[] checklistItems = new ActorId[]
    {
        ActorId.CinnamonStick,
        ActorId.Lemon,
        ActorId.Cucumber,
        ActorId.Mint
    };

    // Token: 0x04000AC0 RID: 2752
    private static readonly QuestId AssociatedQuest = QuestId.QA2_HelpCowKlara;
}
