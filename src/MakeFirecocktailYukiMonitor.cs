/*
 * Mirrors the fire cocktail recipe's checklist onto the backpack for Yuki's fire cocktail quest,
 * ticking each listed ingredient while it is held and unticking it when it is gone. Quest
 * assignment and completion listeners are added in StartMonitor. The backpack listener is added
 * there only if the quest is already active, and otherwise on assignment; completion removes it.
 * Completion then ticks every listed ingredient into the completion's save request. Completion
 * state is read directly from the quest manager for a fixed quest id.
 */
using Lornevel;
using Lornevel.Story;

public class MakeFirecocktailYukiMonitor : QuestMonitor
{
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
            // Offerable only after Yuki's sushi pie quest is completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_MakeSushipieYuki);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Yuki };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Yuki };
        }
    }

    /// <summary>
    /// Both ingredients and the recipe are discardable once the quest completes.
    /// </summary>
    public override ActorId[] DiscardableItemsOnQuestCompleted
    {

        get
        {
            return new ActorId[] {
                 ActorId.FirePepper,
                 ActorId.Tabasco,
                 ActorId.RecipeFireCocktail
             };
        }
    }

    /// <summary>
    /// Read by IsCompleted and StartMonitor; the message handlers compare against the same quest
    /// written out in full.
    /// </summary>
    private static readonly QuestId AssociatedQuest = QuestId.VA1_MakeFirecocktailYuki;

    /// <summary>
    /// Drives both the live sync and the completion fill, so adding an id here adds it to both.
    /// </summary>
    private ActorId[] checklistItemsFireCocktail = new ActorId[]
    {
        ActorId.Tabasco,    // er is vaak maar 1 methode om bij items te komen.
        ActorId.FirePepper  // dus geen scheiding aangebracht in methode-controle
    };

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));

        // Resuming with the quest active needs the listener and a first sync here, since no
        // assignment message will come.
        if (GameController.Story.QuestMan.IsActive(AssociatedQuest))
        {
            Messenger.AddListener(Messages.BackPackChanged, new Callback(OnBackpackChanged));

            StateSaveRequest ssr = new StateSaveRequest();
            UpdateChecklist(ssr);
            ssr.Execute();
        }
    }


    /// <summary>
    /// Unregisters the two quest listeners with fresh delegates, which C# delegate equality matches
    /// to the ones added.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
    }

    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Example: Tabasco held and fire pepper not, so Tabasco is ticked and fire pepper unticked.
    /// Dropping the Tabasco later unticks it on the next backpack change. Without the recipe
    /// nothing is written.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(ActorId.RecipeFireCocktail))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(ActorId.RecipeFireCocktail);
            for (int i = 0; i < checklistItemsFireCocktail.Length; ++i)
            {
                if (!backPack.ContainsActorByObjectId(checklistItemsFireCocktail[i]))
                    ActorState.RemoveItemFromChecklist(recipe, checklistItemsFireCocktail[i], ssr);
                else
                    ActorState.EnsureItemOnChecklist(recipe, checklistItemsFireCocktail[i], ssr);
            }
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.VA1_MakeFirecocktailYuki)
            return;

        // Stop syncing so the fill below is not undone by later backpack changes.
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(OnBackpackChanged));

        // Ticks every listed ingredient into the completion's save request, whether or not it is
        // still held.
        ActorId actorId = ActorId.RecipeFireCocktail;
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(actorId))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(actorId);
            for (int i = 0; i < checklistItemsFireCocktail.Length; ++i)
            {
                ActorState.EnsureItemOnChecklist(recipe, checklistItemsFireCocktail[i], args.ssr);
            }
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.VA1_MakeFirecocktailYuki)
            return;

        // Syncs right away into the assignment's save request, so ingredients already held show as
        // ticked.
        Messenger.AddListener(Messages.BackPackChanged, new Callback(OnBackpackChanged));

        UpdateChecklist(args.ssr);
    }
}
