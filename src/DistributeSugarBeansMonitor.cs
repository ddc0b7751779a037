/*
 * Tracks handing out sugar beans, a quest from Verna that opens once the fireproof suit quest is
 * completed. A fixed map from condition key to actor drives both the open targets and a checklist
 * item kept in the backpack. While the quest runs, that checklist is rebuilt from the quest's
 * completed conditions whenever the backpack changes. On completion every receiver is ticked and
 * Verna's loader re-evaluates. On assignment, Albert's and Milo's loaders are re-evaluated as
 * well.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
 
 
public class DistributeSugarBeansMonitor : QuestMonitor
{
    /// <summary>
    /// Each key is passed to HasCompletedCondition, so it must match a condition name of the quest;
    /// the value is the actor receiving beans.
    /// </summary>
    private static readonly Dictionary<string, ActorId> receivers = new Dictionary<string, ActorId>
    {
        { "yuki", ActorId.Yuki },
        { "alfie", ActorId.Alfie },
        { "albert", ActorId.Albert },
        { "milo", ActorId.Milo },
        { "aballon", ActorId.Aballon },
        { "kwat", ActorId.Kwat }
    };
 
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
            return new[] { ActorId.Verna };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            // Only receivers whose condition is still open are targets. For example, after yuki
            // and milo are done, the result holds the other four actors.
            List<ActorId> list = new List<ActorId>();
            foreach (KeyValuePair<string, ActorId> receiver in receivers)
            {
                if (!MonitoredQuest.HasCompletedCondition(receiver.Key))
                {
                    list.Add(receiver.Value);
                }
            }
 
            return list.ToArray();
        }
    }
 
    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new[] { ActorId.SugarReceiversList };
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
 
        // The backpack listener is added only while the quest is active, just as OnQuestAssigned
        // does. A fresh save request writes the initial sync.
        if (MonitoredQuest.IsActive)
        {
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
            StateSaveRequest ssr = new StateSaveRequest();
            UpdateChecklist(ssr);
            ssr.Execute();
        }
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }
 
    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();
    }
 
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        BackPack backpack = GameController.Story.BackPack;
        // Nothing to sync when the receivers list is not in the backpack.
        if (!backpack.ContainsActorByObjectId(ActorId.SugarReceiversList))
        {
            return;
        }
 
        Actor sugarchecklist = backpack.GetFirstActorByObjectId(ActorId.SugarReceiversList);
        foreach (KeyValuePair<string, ActorId> receiver in receivers)
        {
            // The checklist mirrors the conditions both ways: completed receivers are ensured and
            // open ones removed, so a stale tick is cleared.
            if (MonitoredQuest.HasCompletedCondition(receiver.Key))
            {
                ActorState.EnsureItemOnChecklist(sugarchecklist, receiver.Value, ssr);
            }
            else
            {
                ActorState.RemoveItemFromChecklist(sugarchecklist, receiver.Value, ssr);
            }
        }
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != MonitoredQuest.Id) return;
        // Stops syncing first, so later backpack changes do not re-run UpdateChecklist and remove
        // the ticks set below.
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
 
        ActorManager actorManager = GameController.Story.ActorMan;
 
        ActorId discardableState = ActorId.SugarReceiversList;
        ActorId[] checkedObjects = receivers.Values.ToArray();
 
        BackPack backpack = GameController.Story.BackPack;
        if (backpack.ContainsActorByObjectId(discardableState))
        {
            var actor = backpack.GetFirstActorByObjectId(discardableState);
            // Ticks every receiver regardless of which conditions are recorded.
            for (int i = 0; i < checkedObjects.Length; i++)
            {
                ActorState.EnsureItemOnChecklist(actor, checkedObjects[i], args.ssr);
            }
        }
 
        Actor forceloaderActor = actorManager.FindActorByObjectId(ActorId.Verna);
        // Guards against Verna not being found before asking for the loader recheck.
        if (forceloaderActor != null)
        {
            forceloaderActor.ForceLoaderCheck();
        }
    } 
 
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == MonitoredQuest.Id)
        {
            // Subscribes before the first sync, which uses the assignment's save request.
            Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
            UpdateChecklist(args.ssr);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Albert).ForceLoaderCheck();
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Milo).ForceLoaderCheck();
        }
    }
}
