/*
 * Tracks the act-2 quest given by the heron. Assignability and completion depend only on the
 * current act. The heron is a target unless the rake is held while sowing and harvesting is still
 * unfinished. Completing this quest or any of three others makes the heron recheck its loader.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class HelpHeronMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.CurrentAct > 2;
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
            return new ActorId[] { ActorId.Heron };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            List<ActorId> targets = new List<ActorId>();
            // Example: holding the rake while QA2_SowHarvestCrops is incomplete yields an empty
            // target array; dropping the rake or completing that quest brings Heron back.
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rake) || GameController.Story.QuestMan.IsCompleted(QuestId.QA2_SowHarvestCrops))
            {
                targets.Add(ActorId.Heron);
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
                ActorId.Rake,
                ActorId.RecipeSeeds,
                ActorId.SeedChicory,
                ActorId.SeedCorn,
                ActorId.SeedLeek,
                ActorId.SeedPea,
                ActorId.SeedPotato
            };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Besides the associated quest, completions of quests with raw ids 120, 121 and 111 also
        // refresh the heron; any other quest is ignored.
        if (args.quest.Id != 120 && args.quest.Id != 121 && args.quest.Id != 111 && args.quest.Id != (int)HelpHeronMonitor.AssociatedQuest)
        {
            return;
        }
        ActorManager actorMan = GameController.Story.ActorMan;
        // The listener is kept after a match, because several quest completions each need to
        // refresh the heron.
        actorMan.FindActorByObjectId(ActorId.Heron).ForceLoaderCheck();
    }

    private static readonly QuestId AssociatedQuest = QuestId.QA2_HelpHeron;
}
