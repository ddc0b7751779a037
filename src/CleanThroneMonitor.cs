/*
 * Reports the throne-cleaning quest, assignable once the throne-polishing quest is completed, with
 * PrinsesLiesje as giver and target. While the quest is not yet complete, StartMonitor listens for
 * quest completions. When this quest completes, the handler fires the "CleaningLady" button
 * action, stops listening and makes PrinsesLiesje's actor re-run its loader check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class CleanThroneMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA5_CleanThrone;

    public CleanThroneMonitor()
    {
    }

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
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_PolishThrone);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.PrinsesLiesje };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.PrinsesLiesje };
        }
    }

    public override void StartMonitor()
    {
        // An already completed quest needs no completion handler, so no listener is added.
        if (GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
        {
            return;
        }

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Actions.PressedButtonAction("CleaningLady");
            // Removing the handler here means the completion follow-up runs at most once per
            // monitor.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            Actor qlisa = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PrinsesLiesje);
            qlisa.ForceLoaderCheck();
        }
    }
}
