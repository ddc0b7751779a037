/*
 * Drives the QBeeLeader nav icon for DA5_OpenPurpleEntrance, which opens after
 * DA5_OpenRedEntrance. Listeners registered in Awake and removed in OnDestroy assign the quest
 * when DA5_OpperbijnaatjeGeeftMissiePaars ends. They complete its condition when
 * DA5_UseIconPaarseVerf ends while the quest is still open and set the icon Inactive on
 * completion. InitQuestNavs recomputes the icon and records the actor state in the save request
 * passed in.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors the DA5_OpenPurpleEntrance quest progress by listening for messages and updating state when quests are assigned or completed or when specific dialogs end.
/// </summary>
public class OpenPurpleEntranceMonitor : QuestMonitor
{
    public OpenPurpleEntranceMonitor()
    {
    }

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenPurpleEntrance); }
    }

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    public override void StartMonitor()
    {
        
        // A local request is needed on start because no message supplies one.
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest req)
    {
        QuestManager qman = GameController.Story.QuestMan;
        ActorManager amgn = GameController.Story.ActorMan;

        // Only between red completed and purple completed is the icon touched here; after purple
        // completes, OpenBlueEntranceMonitor sets it.
        if (!qman.IsCompleted(QuestId.DA5_OpenRedEntrance))
            return;

        if (qman.IsCompleted(QuestId.DA5_OpenPurpleEntrance))
            return;

        Actor beeLeade = amgn.GetActorByStateId(InstanceIds.QBeeLeader);
        // The bee leader may be absent; then nothing is added to the request.
        if (beeLeade == null)
            return;
        
        req.Add(beeLeade.State);
        // QuestGiver until the quest is assigned, QuestTarget afterwards. Example: red done and
        // purple unassigned gives QuestGiver.
        beeLeade.State.CurrentQuestStatus = qman.IsAssigned(QuestId.DA5_OpenPurpleEntrance) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_OpperbijnaatjeGeeftMissiePaars)
        {
            GameController.Story.QuestMan.AssignQuest(QuestId.DA5_OpenPurpleEntrance, args.ssr);
           
            // Runs after assignment so IsAssigned can switch the icon to QuestTarget within the
            // same request.
            InitQuestNavs(args.ssr);
        }
        else if(args.dialog == DialogNames.DA5_UseIconPaarseVerf && !GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenPurpleEntrance))
        {
            // The completed check stops the condition from being completed again if this dialog
            // ends after the quest is done.
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_OpenPurpleEntrance, QuestConditions.DA5_OpenPurpleEntrance.OpenedPurpleEntrance, args.ssr);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.DA5_OpenPurpleEntrance)
        {
            Actor beeLeade = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.QBeeLeader);
            // Null-checked because the bee leader may not be present in the current state.
            if (beeLeade != null)
                beeLeade.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
      
    }
    private void OnQuestAssigned(QuestMessageArgs args)
    {
     // Re-runs the icon setup with the assignment message's request so the new status is saved
     // with it.
     if (args.quest.Id == (int)QuestId.DA5_OpenPurpleEntrance)
            InitQuestNavs(args.ssr);
    }
}
