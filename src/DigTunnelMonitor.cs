/*
 * Drives the end of act 2 around the tunnel quest given by Speurneus. Act 2 counts as done when
 * every listed act 2 quest is completed and a Speurneus dialog has finished. From then on, each
 * quest completion or dialog end starts the tunnel timelock, and once that timelock has passed,
 * Speurneus' loader is re-evaluated. Ending the intro cutscene dialog finishes act 2, starts the
 * crash-site cutscene and completes the shovel condition, all under that dialog's save request.
 */
using Lornevel;
using Lornevel.Story;
 
public class DigTunnelMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.VA2_DigTunnel;
    /// <summary>
    /// Every quest listed here must be completed for VA2Completed to hold; changing the list
    /// changes when the tunnel timelock can start.
    /// </summary>
    private static readonly QuestId[] VernieAct2Quests = new[]
    {
       QuestId.VA2_SearchMelvin, 
       QuestId.VA2_HelpMelvin, 
       QuestId.VA2_MakeAppleSauce, 
       QuestId.VA2_CureMadameQ, 
       QuestId.VA2_HelpDelton, 
       QuestId.VA2_FeedVerna, 
       QuestId.VA2_HeatNest, 
       QuestId.VA2_TakeCareOfTemperature
   };
 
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
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster);
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
             return new[] { ActorId.Speurneus };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
             return new[] { ActorId.Speurneus };
        }
    }
 
    /// <summary>
    /// Queried fresh on each read, so it reflects the timelock manager's current state.
    /// </summary>
    private bool IsTimelockPassed => TimelockManager.Instance.IsTimelockPassed(TimeLockId.VA2_DigTunnel);
 
    /// <summary>
    /// Both parts are required: all listed quests completed and the shovel-icon dialog finished.
    /// </summary>
    public static bool VA2Completed
    {
        get
        {
            bool vernieQuestCompleted = GameController.Story.QuestMan.IsCompleted(VernieAct2Quests);
            bool speurneusCutsceneSeen = GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_SpeurneusUseIconSchop);
            return vernieQuestCompleted && speurneusCutsceneSeen;
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
    }
 
    private void OnTimelockUpdated()
    {
        // Both conditions must hold. The listener then removes itself, so the Speurneus recheck
        // runs at most once from this path.
        if(IsTimelockPassed && VA2Completed)
        {
            Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
            ForceloaderCheck();
        }
    }
 
    private void ForceloaderCheck()
    {
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus).ForceLoaderCheck();
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Runs before the assignment check, so the timelock can start even while the tunnel quest
        // is not assigned.
        CheckTimelock();
 
        if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
            return;
 
        // Any quest completion while the tunnel quest is assigned rechecks Speurneus. Only the
        // tunnel quest's own completion also rechecks the crash-site entrance.
        ForceloaderCheck();
        if (args.quest.Id == (int)AssociatedQuest)
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.EntranceCrashSite).ForceLoaderCheck();
        }
    }
 
    private void OnDialogEnded(DialogMessageArgs args)
    {
        CheckTimelock();
 
        if (args.dialog != DialogNames.VA2_SpeurneusIntroCutscene)
        {
            return;
        }
        // Unsubscribes before ending the act, so the act-ending steps run only for the first intro
        // cutscene end.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        EndAct(args.ssr);
    }
 
    private void CheckTimelock()
    {
        // Activation is skipped once the timelock has passed, and it is not attempted before act 2
        // counts as done.
        if (VA2Completed && !IsTimelockPassed)
        {
            TimelockManager.Instance.ActivateTimelock(TimeLockId.VA2_DigTunnel);
        }
    }
 
    private void EndAct(StateSaveRequest ssr)
    {
        // Marking act 2 finished and completing the shovel condition share the caller's save
        // request, so they are written together.
        GameController.Story.SetActFinished(2, ssr);
        UIController.StartCutscene(GlobalNames.VernieAct2CutsceneName, GlobalNames.VernieCrashSite, "gamestarter", false);
        GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, "shovel", ssr);
    }
}
