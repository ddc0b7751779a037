/*
 * Drives the kettle quest of act 1 through staged listeners: if the quest is not yet assigned, it
 * first waits for assignment and then listens for dialog endings. When the Sibold kettle dialog
 * ends before its timelock has passed, the timelock is started. A later ending after the timelock
 * has passed finishes act 1 and completes the barrier and clock conditions. After that save, it
 * plays the act-1 cutscene.
 */
using Lornevel;
using Lornevel.Story;

// Token: 0x02000130 RID: 304
public class GetKettleSiboldMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            // Judged by act number rather than quest state, so it becomes true once the story is
            // past act 1.
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // The hamster is added as a target only while QA1_MakePieHap is assigned.
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA1_MakePieHap)
                ? new ActorId[] { ActorId.Sibold, ActorId.HapHamster }
                : new ActorId[] { ActorId.Sibold };
        }
    }

    // Token: 0x060007DF RID: 2015 RVA: 0x0002B7CA File Offset: 0x000299CA
    public override void StartMonitor()
    {
        // Only one of the two listeners is registered at start; the dialog listener is added later
        // by OnQuestAssigned if the quest is not yet assigned.
        if (!GameController.Story.QuestMan.IsAssigned(GetKettleSiboldMonitor.AssociatedQuest))
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
            return;
        }
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogEnded));
    }

    // Token: 0x060007E0 RID: 2016 RVA: 0x0002B808 File Offset: 0x00029A08
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogEnded));
    }

    // Token: 0x060007E1 RID: 2017 RVA: 0x0002B850 File Offset: 0x00029A50
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)GetKettleSiboldMonitor.AssociatedQuest)
        {
            return;
        }
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogEnded));
    }

    // Token: 0x060007E2 RID: 2018 RVA: 0x0002B8A0 File Offset: 0x00029AA0
    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.QA1_SiboldUseIconKetel)
        {
            return;
        }
        // Example: the first time the dialog ends, the timelock has not passed, so it is activated
        // and the listener stays. A later ending after the timelock has passed removes the
        // listener and ends the act.
        if (MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.QA1_Sibold))
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(this.OnDialogEnded));
            this.EndAct();
            return;
        }
        MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.QA1_Sibold);
    }

    // Token: 0x060007E3 RID: 2019 RVA: 0x0002B8F8 File Offset: 0x00029AF8
    private void EndAct()
    {
        // A new request is created because dialog messages carry no save request of their own.
        StateSaveRequest stateSaveRequest = new StateSaveRequest();
        GameController.Story.SetActFinished(1, stateSaveRequest);
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA1_FixBarrier, QuestConditions.QA1_FixBarrier.Fixed, stateSaveRequest);
        GameController.Story.QuestMan.CompleteCondition(QuestId.QA1_FixClock, QuestConditions.QA1_FixClock.Fixed, stateSaveRequest);
        // These steps sit in the callback given to Execute, so the button action, the barrier's
        // loader check and the cutscene follow the save of the act and the conditions.
        stateSaveRequest.Execute(delegate(StateSaveRequest result)
        {
            Actions.PressedButtonAction("BellRinger");
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.TollBarrier).ForceLoaderCheck();
            UIController.StartCutscene(GlobalNames.QuestieAct1CutsceneName, GlobalNames.QuestieLand, "gamestarter", false);
        });
    }

    // Token: 0x04000AAA RID: 2730
    private static readonly QuestId AssociatedQuest = QuestId.QA1_GetKettleSibold;
}
