/*
 * Mirrors the sushi pie recipe's checklist onto the backpack for Yuki's sushi pie quest. Each
 * listed ingredient is ticked while held and unticked when absent. StartMonitor adds the quest
 * listeners, and adds the backpack listener at once only if the quest is already active; otherwise
 * assignment adds it. Completion removes the backpack listener, then ticks every ingredient into
 * the completion's save request so the finished recipe is stored fully done.
 */
using Lornevel;
using Lornevel.Story;

public class MakeSushipieYukiMonitor : QuestMonitor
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
            // Shares its prerequisite, the vitamins quest, with the pie and shake quest.
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_FindVitamins);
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

    private static readonly QuestId AssociatedQuest = QuestId.VA1_MakeSushipieYuki;

    /// <summary>
    /// The same four ids feed the live sync and the completion fill.
    /// </summary>
    private ActorId[] checklistItemsSushiPie = new ActorId[]
    {
        ActorId.Tuna,
        ActorId.Salmon,
        ActorId.Rice,
        ActorId.Wasabi
    };

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));

        // On a resumed active quest no assignment message arrives, so subscription and a first
        // sync happen here.
        if (GameController.Story.QuestMan.IsActive(AssociatedQuest))
        {
            Messenger.AddListener(Messages.BackPackChanged, new Callback(OnBackpackChanged));

            StateSaveRequest ssr = new StateSaveRequest();
            UpdateChecklist(ssr);
            ssr.Execute();
        }
    }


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

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)AssociatedQuest)
            return;

        Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

        // Writes into the assignment's save request rather than executing its own.
        UpdateChecklist(args.ssr);
    }

    /// <summary>
    /// Example: tuna and rice held gives tuna and rice ticked, salmon and wasabi unticked. Without
    /// the recipe in the backpack nothing is written.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(ActorId.RecipeSushiPie))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(ActorId.RecipeSushiPie);
            for (int i = 0; i < checklistItemsSushiPie.Length; ++i)
            {
                if (!backPack.ContainsActorByObjectId(checklistItemsSushiPie[i]))
                    ActorState.RemoveItemFromChecklist(recipe, checklistItemsSushiPie[i], ssr);
                else
                    ActorState.EnsureItemOnChecklist(recipe, checklistItemsSushiPie[i], ssr);
            }
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)AssociatedQuest)
            return;

        // Removing the listener first keeps later backpack changes from unticking the filled
        // checklist.
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));

        ActorId actorId = ActorId.RecipeSushiPie;
        BackPack backPack = GameController.Story.BackPack;
        if (backPack.ContainsActorByObjectId(actorId))
        {
            Actor recipe = backPack.GetFirstActorByObjectId(actorId);
            for (int i = 0; i < checklistItemsSushiPie.Length; ++i)
            {
                ActorState.EnsureItemOnChecklist(recipe, checklistItemsSushiPie[i], args.ssr);
            }
        }
    }
}
