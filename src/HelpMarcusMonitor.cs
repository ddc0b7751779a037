/*
 * Tracks QA1_HelpMarcus, which can be picked up while QA1_FixRacket is active, and calls
 * ForceLoaderCheck on Bendert once when this quest completes.
 */
using Lornevel;
using Lornevel.Story;

public class HelpMarcusMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA1_HelpMarcus;

    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        get { return GameController.Story.QuestMan.IsActive(QuestId.QA1_FixRacket); }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.Marcus }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            // MadameQ joins Marcus as a target only after QA1_CleanRoom is completed and while no
            // Rope is in the backpack. Once the rope is held, the list drops back to Marcus alone.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_CleanRoom) &&
                !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rope))
            {
                return new ActorId[] { ActorId.Marcus, ActorId.MadameQ };
            }
            return new ActorId[] { ActorId.Marcus };
        }
    }
    #endregion

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            // Removing the listener first makes this a one-shot reaction to this quest's
            // completion.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Bendert).ForceLoaderCheck();
        }
    }
}
