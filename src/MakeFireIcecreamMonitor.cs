/*
 * Keeps the fire ice cream recipe's checklist in step with the backpack while the monitored quest
 * is active, and tells the quest system when the quest can be offered and who gives it.
 * StartMonitor subscribes to quest assignment and completion. It also subscribes to backpack
 * changes, but only if the quest is already active. Assignment adds that backpack subscription
 * later, and completion removes it again. Backpack-driven passes create and execute their own
 * StateSaveRequest, while quest-event passes write into the one carried by the message arguments.
 */
using Lornevel;
using Lornevel.Story;

internal class MakeFireIcecreamMonitor : QuestMonitor
{
    /// <summary>
    /// The quest can be offered only after the fireproof suit quest is completed.
    /// </summary>
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.VulkamaIceCream };
        }
    }
    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.VulkamaIceCream };
        }
    }
    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new ActorId[] { ActorId.RecipeFireIceCream };
        }
    }

    // Monitor callback actions

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));

        // Covers a game resumed mid-quest: no assignment message will arrive, so the backpack
        // subscription and a first checklist sync happen here instead.
        if (MonitoredQuest.IsActive)
        {
            Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

            StateSaveRequest ssr = new StateSaveRequest();
            UpdateChecklist(ssr);
            ssr.Execute();
        }
    }

    /// <summary>
    /// String checklist key, used on the recipe alongside the ActorId keys.
    /// </summary>
    public static readonly string Fire = "fire";


    /// <summary>
    /// Unregisters by building fresh delegates; C# delegate equality matches them to the earlier
    /// ones because they wrap the same method on the same instance.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
    }

    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Does nothing unless the recipe is in the backpack. Plain ice cream ticks ice cream and
    /// unticks fire; fire ice cream ticks both. The fire ice cream test runs second, so with both
    /// items held fire ends ticked. With neither item held the checklist is left as it was.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(ActorId.RecipeFireIceCream))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(ActorId.RecipeFireIceCream);
            if (backPack.ContainsActorByObjectId(ActorId.IceCream))
            {
                ActorState.EnsureItemOnChecklist(recipe, ActorId.IceCream, ssr);
                ActorState.RemoveItemFromChecklist(recipe, Fire, ssr);
            }
            if (backPack.ContainsActorByObjectId(ActorId.FireIceCream))
            {
                ActorState.EnsureItemOnChecklist(recipe, ActorId.IceCream, ssr);
                ActorState.EnsureItemOnChecklist(recipe, Fire, ssr);
            }
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Every quest's completion reaches this listener, so other quests are ignored.
        if (args.quest.Id != MonitoredQuest.Id)
            return;

        // Dropped before the final fill so that later backpack changes cannot untick the finished
        // recipe.
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

        SetCheckListCompletelyDone(args.ssr);
    }

    /// <summary>
    /// Ticks both steps whatever the backpack holds apart from the recipe, so the recipe reads as
    /// fully done.
    /// </summary>
    private void SetCheckListCompletelyDone(StateSaveRequest ssr)
    {
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(ActorId.RecipeFireIceCream))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(ActorId.RecipeFireIceCream);

            // vullen ivm niet alle stappen
            ActorState.EnsureItemOnChecklist(recipe, ActorId.IceCream, ssr);
            ActorState.EnsureItemOnChecklist(recipe, Fire, ssr);
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != MonitoredQuest.Id)
            return;

        // The backpack subscription starts only at assignment, so there is no checklist syncing
        // before the quest is taken.
        Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

        UpdateChecklist(args.ssr);
    }
}
