/*
 * Tracks the seed-gathering quest given by the heron. Its targets shrink as the backpack gains
 * pea, corn and potato seeds. CheckSeeds counts five seed kinds in the backpack and ticks or
 * unticks each one on the seed recipe's checklist. It completes GotSeeds when every kind reaches
 * five. It runs at start and on backpack changes while the quest is active. Assignment makes the
 * three seed-giving actors recheck their loaders, and completion lets the recipe be discarded by
 * hand.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class GetSeedsMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(GetSeedsMonitor.AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            // Can only be assigned after QA2_DisposeBags is completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_DisposeBags);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Heron };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            BackPack backpack = GameController.Story.BackPack;
            // The heron is always a target; each other actor stays a target only while its seed is
            // missing. Example: holding pea and corn gives Heron and Bendert.
            List<ActorId> targets = new List<ActorId> { ActorId.Heron };
            if (!backpack.ContainsActorByObjectId(ActorId.SeedPea))
            {
                targets.Add(ActorId.HapHamster);
            }
            if (!backpack.ContainsActorByObjectId(ActorId.SeedCorn))
            {
                targets.Add(ActorId.Marcus);
            }
            if (!backpack.ContainsActorByObjectId(ActorId.SeedPotato))
            {
                targets.Add(ActorId.Bendert);
            }
            return targets.ToArray();
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        // Unlike OnBackpackChanged, this start-up check does not require the quest to be active;
        // it still returns early if the backpack lacks the recipe.
        this.CheckSeeds();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)GetSeedsMonitor.AssociatedQuest)
        {
            return;
        }
        ActorManager actorMan = GameController.Story.ActorMan;
        // Each actor that hands out a seed reruns its loader check once the quest is assigned.
        actorMan.FindActorByObjectId(ActorId.Marcus).ForceLoaderCheck();
        actorMan.FindActorByObjectId(ActorId.Bendert).ForceLoaderCheck();
        actorMan.FindActorByObjectId(ActorId.HapHamster).ForceLoaderCheck();
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)GetSeedsMonitor.AssociatedQuest)
        {
            return;
        }
        Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSeeds);
        actor.State.DiscardByHandEnabled = true;
        // The discard flag is stored with the quest completion through the completion's own save
        // request.
        args.ssr.Add(actor.State, false);
    }

    private void OnBackpackChanged()
    {
        if (!GameController.Story.QuestMan.IsActive(GetSeedsMonitor.AssociatedQuest))
        {
            return;
        }
        this.CheckSeeds();
    }

    private void CheckSeeds()
    {
        BackPack backpack = GameController.Story.BackPack;
        // Without the recipe in the backpack, there is no checklist to update and nothing is
        // saved.
        if (!backpack.ContainsActorByObjectId(ActorId.RecipeSeeds))
        {
            return;
        }
        Actor seedRecipe = backpack.GetFirstActorByObjectId(ActorId.RecipeSeeds);
        bool hasEnoughOfEach = true;
        // These must stay in step with the seeds array: the loop indexes seeds[i] for i below this
        // count.
        int seedKindCount = 5;
        int requiredPerSeed = 5;
        StateSaveRequest stateSaveRequest = new StateSaveRequest();
        for (int i = 0; i < seedKindCount; i++)
        {
            ActorManager actorMan = GameController.Story.ActorMan;
            ActorState state = actorMan.FindActorByObjectId(GetSeedsMonitor.seeds[i]).State;
            int objectId = state.ObjectId;
            int backpackIndex = backpack.IndexOfObjectId(objectId);
            int instanceCount = backpack.GetInstanceCount(backpackIndex);
            // Every seed's state is added to the request, whether or not its count is enough.
            stateSaveRequest.Add(state, false);
            // Example: five corn keeps corn ticked, while four leek unticks leek and clears
            // hasEnoughOfEach, so the condition is not completed on this pass.
            if (instanceCount < requiredPerSeed)
            {
                hasEnoughOfEach = false;
                ActorState.RemoveItemFromChecklist(seedRecipe, GetSeedsMonitor.seeds[i], stateSaveRequest);
            }
            else
            {
                ActorState.EnsureItemOnChecklist(seedRecipe, GetSeedsMonitor.seeds[i], stateSaveRequest);
            }
        }
        // The condition is completed only when all five kinds reached five; every checklist change
        // is saved by the single Execute below.
        if (hasEnoughOfEach)
        {
            GameController.Story.QuestMan.CompleteCondition(GetSeedsMonitor.AssociatedQuest, QuestConditions.QA2_GetSeeds.GotSeeds, stateSaveRequest);
        }
        stateSaveRequest.Execute();
    }

    /// <summary>
    /// Public and static, so other code shares this same ordered list of seed kinds.
    /// </summary>
    public static readonly ActorId[] seeds = new ActorId[]
    {
        ActorId.SeedCorn,
        ActorId.SeedChicory,
        ActorId.SeedLeek,
        ActorId.SeedPea,
        ActorId.SeedPotato
    };

    private static readonly QuestId AssociatedQuest = QuestId.QA2_GetSeeds;
}
