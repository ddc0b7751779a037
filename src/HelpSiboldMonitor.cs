/*
 * Tracks QA1_HelpSibold, whose assignability depends on Sibold's entry in QA1_SolveHunger, and
 * watches for QA1_FixBarrier being assigned so that Sibold's actor gets ForceLoaderCheck.
 */
using Lornevel;
using Lornevel.Story;

public class HelpSiboldMonitor : QuestMonitor
{
    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_HelpSibold); }
    }

    public override bool IsAssignable
    {
        get
        {
            Quest solveHunger = GameController.Story.QuestMan.GetQuest(QuestId.QA1_SolveHunger);
            // Finds Sibold's condition through SolveHungerMonitor.BreadGetters and asks whether
            // the SolveHunger quest has completed it.
            return solveHunger.HasCompletedCondition(SolveHungerMonitor.BreadGetters[ActorId.Sibold]);
        }
    }

    public override ActorId[] Targets
    {
        get { return new ActorId[] { ActorId.Sibold }; }
    }

    #endregion

    public override void StartMonitor()
    {
        // No listener is added when QA1_FixBarrier is already assigned, because the message it
        // waits for has already passed.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.QA1_FixBarrier))
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.QA1_FixBarrier)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Sibold).ForceLoaderCheck();
        }
    }
}
