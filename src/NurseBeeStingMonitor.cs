/*
 * Keeps the quest markers of Tomte and the female forest cow in step with the bee sting quest.
 * StartMonitor subscribes to dialog, quest-completed and scene-loaded messages and also recomputes
 * the markers once at start. Every path ends in InitQuestNavs, which reads quest and dialog
 * progress and writes into whatever StateSaveRequest it is given. Handlers pass the request
 * carried by the message, while start-up and scene loads build their own and execute it.
 */
using Lornevel.Story;
using Lornevel;

/// <summary>
/// Updates the Tomte and cow markers for the bee sting quest.
/// </summary>
public class NurseBeeStingMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA2_NurseBeeSting;

    /// <summary>
    /// Plain quest completion; InitQuestNavs reads this to choose between turning markers off and
    /// working out progress.
    /// </summary>
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);

        // No message supplies a save request at start-up, so one is made here and executed after
        // the markers are set.
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Removes the same three listeners StartMonitor added, so no handler runs after the monitor is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    void InitQuestNavs(StateSaveRequest ssr)
    {
        var qMan = GameController.Story.QuestMan;
        // The markers stay unchanged until the magenta mushroom quest is done.
        if (!qMan.IsCompleted(QuestId.BA2_PickMagentaMushroom))
        {
            return;
        }

        ActorManager actMan = GameController.Story.ActorMan;
        DialogManager dMan = GameController.Story.DialogMan;

        Actor tomteActor = actMan.GetActorByStateId(InstanceIds.Tomte);
        Actor cowActor = actMan.GetActorByStateId(InstanceIds.ForestCowFemale);

        if (IsCompleted)
        {
            tomteActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(tomteActor.State);
            if (cowActor != null)
            {
                cowActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                ssr.Add(cowActor.State);
            }
        }
        else
        {
            bool tomteGaveMissionIntroDialog = dMan.IsDialogFinished(DialogNames.BA2_TomteGeeftMissie);
            tomteActor.State.CurrentQuestStatus = tomteGaveMissionIntroDialog ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.ChecklistAvailable;

            // The cow may be missing; Tomte's marker is set first, so it is updated even then.
            if (cowActor == null)
            {
                return;
            }

            // Only checks whether the tube dialog has finished; a missing cow was already handled
            // by the return above.
            bool cowInteractedOrNotExists = dMan.IsDialogFinished(DialogNames.BA2_BoskoeienUseIconTube);
            // The cow is a target only after Tomte's mission and before the tube has been used on
            // it.
            if (tomteGaveMissionIntroDialog && !cowInteractedOrNotExists)
            {
                cowActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                cowActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive; 
            }
        }
    }

    /// <summary>
    /// Reacts only to this quest; with the mushroom quest done, completion sends both markers to
    /// Inactive.
    /// </summary>
    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }

    /// <summary>
    /// Only the two dialogs that change either marker trigger a refresh, written into the request
    /// the message carries.
    /// </summary>
    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA2_BoskoeienUseIconTube ||
            args.dialog == DialogNames.BA2_TomteGeeftMissie)
        {
            InitQuestNavs(args.ssr);
        }
    }

    void OnSceneLoaded(string scene)
    {
        // Refreshes on every scene load, whatever the scene.
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }
}
