/*
 * Tracks QA4_HelpKnight, whose giver and target is KnightPendulum, and reports named button
 * actions at two points: the first load of the QuestieCastle scene and this quest's completion.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine.SceneManagement;

public class HelpKnightMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA4_HelpKnight;

    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA4_HelpKnight); }
    }

    public override bool IsAssignable
    {
        // Assignable from act 4 onward, with no quest prerequisite.
        get { return GameController.Story.CurrentAct >= 4; }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.KnightPendulum }; }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.KnightPendulum }; }
    }

    #endregion

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    private void OnSceneLoaded(string scene)
    {
        // Other scenes are ignored. On the first QuestieCastle load the listener removes itself,
        // so "Chatelaine" is reported only once per monitor.
        if (scene != GlobalNames.QuestieCastle) return;

        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Actions.PressedButtonAction("Chatelaine");
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Completion messages for other quests are ignored.
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Actions.PressedButtonAction("TimeHand");
        }
    }
}
