/*
 * Tracks the lava cocktail recipe's checklist for the fire cocktail quest. It uses the same
 * subscribe, sync and unsubscribe flow as the ice cream monitor: quest listeners for the monitor's
 * lifetime, and a backpack listener only while the quest is active. Only the fire pepper step
 * actually follows the backpack; the other two steps are ticked on every pass. On completion it
 * ticks every step, then forces a loader check on the patent actor.
 */
using Lornevel;
using Lornevel.Story;

public class MakeFirecocktailMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            // Same prerequisite as the fire ice cream quest: the fireproof suit quest must be
            // completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.VulkamaCocktail };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.VulkamaCocktail };
        }
    }
    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            // The lava cocktail recipe is named as discardable once this quest completes.
            return new ActorId[] { ActorId.RecipeLavaCocktail };
        }
    }

    // Monitor callback actions

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));

        // Restoring a save with the quest active gets the backpack subscription and an immediate
        // sync here, because no assignment message will follow.
        if (MonitoredQuest.IsActive)
        {
            Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

            StateSaveRequest ssr = new StateSaveRequest();
            UpdateChecklist(ssr);
            ssr.Execute();
        }
    }

    /// <summary>
    /// String checklist keys for ingredients that UpdateChecklist ticks without any backpack test.
    /// </summary>
    public static readonly string Icecubes = "icecubes";
    public static readonly string Orange = "orangefruit";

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
    /// Example: recipe held but no fire pepper unticks pepper and ticks ice cubes and orange;
    /// picking up a pepper later ticks it on the next backpack change. Without the recipe nothing
    /// is written.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(ActorId.RecipeLavaCocktail))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(ActorId.RecipeLavaCocktail);
            if (backPack.ContainsActorByObjectId(ActorId.FirePepper))
                ActorState.EnsureItemOnChecklist(recipe, ActorId.FirePepper, ssr);
            else
                ActorState.RemoveItemFromChecklist(recipe, ActorId.FirePepper, ssr);

            ActorState.EnsureItemOnChecklist(recipe, Icecubes, ssr);
            ActorState.EnsureItemOnChecklist(recipe, Orange, ssr);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Matches against the fixed quest id rather than MonitoredQuest.
        if (args.quest.Id != (int)QuestId.VA4_MakeFirecocktail)
            return;

        // Stops syncing first so that only the completion fill below touches the checklist from
        // here on.
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

        SetCheckListCompletelyDone(args.ssr);
        // Runs after the checklist fill and uses the lookup result directly to force that actor's
        // loader check.
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.VulkamaPatent).ForceLoaderCheck();
    }

    /// <summary>
    /// Ticks all three steps, including fire pepper whether or not it is still held.
    /// </summary>
    private void SetCheckListCompletelyDone(StateSaveRequest ssr)
    {
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(ActorId.RecipeLavaCocktail))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(ActorId.RecipeLavaCocktail);

            // vullen ivm niet alle stappen
            ActorState.EnsureItemOnChecklist(recipe, Icecubes, ssr);
            ActorState.EnsureItemOnChecklist(recipe, Orange, ssr);
            ActorState.EnsureItemOnChecklist(recipe, ActorId.FirePepper, ssr);
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.VA4_MakeFirecocktail)
            return;

        // Backpack syncing begins only from assignment onward; before that the recipe checklist is
        // untouched.
        Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

        UpdateChecklist(args.ssr);
    }
}
