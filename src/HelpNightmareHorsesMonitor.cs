/*
 * Manages the BA3_HelpNightmareHorses quest: from act 3 on it sets the icons of the Nightmare
 * actor and the ForestCowFemale instance, and it activates the BA3_ForestCows timelock once
 * several other quests are in the required state. StartMonitor subscribes to dialog,
 * quest-completed, cutscene and scene-loaded messages and sets the icons once. Icon updates go
 * through InitQuestNavs with a StateSaveRequest, while the timelock check runs on every scene load
 * and when certain quests complete. TimelockConditions is static and needs no instance.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

/// <summary>
/// Helps nightmare horses with midnight's apple pie, part 4
/// </summary>
public class HelpNightmareHorsesMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest =
        QuestId.BA3_HelpNightmareHorses;

    #region IS

    public HelpNightmareHorsesMonitor ()
    {
    }

    #endregion IS

    #region Properties

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    /// <summary>
    /// True only when BA1_KorbinRemeberDream and BA3_CleanPathway are completed,
    /// BA3_FindSecretPaperSpybond is assigned and
    /// FindOutSecretLornevelTreeMonitor.Ba3InterviewsDone returns true; the &amp;&amp; chain stops
    /// at the first false test.
    /// </summary>
    public static bool TimelockConditions
    {
        get
        {
            QuestManager questMgr = GameController.Story.QuestMan;
            bool timelockConditions = questMgr.IsCompleted(QuestId.BA1_KorbinRemeberDream) &&
                questMgr.IsCompleted(QuestId.BA3_CleanPathway) &&
                questMgr.IsAssigned(QuestId.BA3_FindSecretPaperSpybond) &&
                FindOutSecretLornevelTreeMonitor.Ba3InterviewsDone();
            return timelockConditions;
        }
    }
    #endregion Properties

    #region Public Methods

    public override void StartMonitor ()
    {
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted,
            OnQuestCompleted);
        Lornevel.Messenger.AddListener<string>(Messages.CutsceneEnded,
            OnCutsceneEnded);
        Lornevel.Messenger.AddListener<string>(Messages.SceneLoaded,
            OnSceneLoaded);

        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    #endregion Public Methods

    #region Private Methods

    private void OnDestroy ()
    {
        Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded,
            OnDialogFinished);
        Lornevel.Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted,
            OnQuestCompleted);
        Lornevel.Messenger.RemoveListener<string>(Messages.CutsceneEnded,
            OnCutsceneEnded);
        Lornevel.Messenger.RemoveListener<string>(Messages.SceneLoaded,
            OnSceneLoaded);
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // Acts 0 to 2 leave the icons untouched; from act 3 on they are recomputed.
        if (GameController.Story.CurrentAct <= 2)
        {
            return;
        }
        ActorManager am = GameController.Story.ActorMan;
        Actor nightmare = am.FindActorByObjectId(ActorId.Nightmare);
        Actor forestCowFemale = am.GetActorByStateId(InstanceIds.ForestCowFemale);
        // Completed: both actors go Inactive and are added to the request; the cow's icon is
        // changed only in this branch.
        if (IsCompleted)
        {
            nightmare.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(nightmare.State, false);

            forestCowFemale.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(forestCowFemale.State, false);
        }
        else
        {
            // Open: Nightmare is QuestGiver until the BA3_NachtmerriesGeeftMissieAppelmelk dialog
            // has finished, QuestTarget afterwards.
            nightmare.State.CurrentQuestStatus =
                GameController.Story.DialogMan.IsDialogFinished(
                DialogNames.BA3_NachtmerriesGeeftMissieAppelmelk) ?
                QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
            ssr.Add(nightmare.State, false);
        }
    }
    private void OnQuestCompleted (QuestMessageArgs args)
    {
        // The two checks are independent, so one completion message can refresh the icons and also
        // test the timelock.
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
        // Completion of any of these three quests triggers a timelock check; within this monitor a
        // completion of BA3_CleanPathway is picked up only by the next scene load.
        if (args.quest.Id == (int)QuestId.BA1_KorbinRemeberDream ||
            args.quest.Id == (int)QuestId.BA3_FindSecretPaperSpybond ||
            args.quest.Id == (int)QuestId.BA3_CousinsConfrontation)
        {
            CheckTimelock();
        }
    }

    private void CheckTimelock()
    {
        // Activates the timelock only when its conditions hold and it has not already passed; with
        // all conditions true but the timelock passed, nothing happens.
        if (TimelockConditions &&
            !Lornevel.MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.BA3_ForestCows))
        {
            Lornevel.MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.BA3_ForestCows);
        }
    }
    private void OnSceneLoaded (string scene)
    {
        // Every scene load rechecks the timelock; icons are not refreshed here.
        CheckTimelock();
    }
    private void OnDialogFinished (DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_NachtmerriesGeeftMissieAppelmelk)
            InitQuestNavs(args.ssr);
    }

    private void OnCutsceneEnded (string cutscene)
    {
        // Only the cutscene named by GlobalNames.BoomenieAct2CutsceneName triggers a refresh,
        // saved through a new request.
        if (cutscene == GlobalNames.BoomenieAct2CutsceneName)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            InitQuestNavs(ssr);
            ssr.Execute();
        }
    }
    #endregion Private Methods
}
