/*
 * Drives the QBeeLeader nav icon for DA5_OpenBlueEntrance, which follows DA5_OpenPurpleEntrance.
 * Listeners from Awake, removed in OnDestroy, assign the quest when
 * DA5_OpperbijnaatjeGeeftMissieBlauw ends and complete its condition when DA5_UseIconBlauweVerf
 * ends. They also clear the icon on completion. InitQuestNavs derives the icon from quest state
 * and adds the bee leader's state to the caller's save request: a local one in StartMonitor, the
 * message's own elsewhere.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Monitors the DA5_OpenBlueEntrance quest progress by listening for messages and updating state and quest navigation icons accordingly.
/// </summary>
public class OpenBlueEntranceMonitor : QuestMonitor
{
    public OpenBlueEntranceMonitor()
    {
    }

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenBlueEntrance); }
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
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        QuestManager qman = GameController.Story.QuestMan;
        ActorManager amgn = GameController.Story.ActorMan;

        // The bee leader may be absent, in which case nothing is set or saved.
        Actor beeLeade = amgn.GetActorByStateId(InstanceIds.QBeeLeader);

        //beeLeader
        if (beeLeade != null)
        {
            // Until the purple quest is done, the bee leader's icon stays under
            // OpenPurpleEntranceMonitor's control.
            if (!qman.IsCompleted(QuestId.DA5_OpenPurpleEntrance))
                return;

            // Example: purple done and blue unassigned gives QuestGiver; blue assigned gives
            // QuestTarget; blue done gives Inactive.
            if (qman.IsCompleted(QuestId.DA5_OpenBlueEntrance))
                beeLeade.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            else
                beeLeade.State.CurrentQuestStatus = qman.IsAssigned(QuestId.DA5_OpenBlueEntrance) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.QuestGiver;

            ssr.Add(beeLeade.State);
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_OpperbijnaatjeGeeftMissieBlauw)
        {
            // Assignment comes first so the icon refresh that follows reads the new quest state;
            // both use the dialog's request.
            GameController.Story.QuestMan.AssignQuest(QuestId.DA5_OpenBlueEntrance, args.ssr);

            InitQuestNavs(args.ssr);
        }

        else if (args.dialog == DialogNames.DA5_UseIconBlauweVerf)
        {
            // Opening the blue entrance is tied to this dialog ending and saved with its request.
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_OpenBlueEntrance, QuestConditions.DA5_OpenBlueEntrance.OpenedBlueEntrance, args.ssr);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.DA5_OpenBlueEntrance)
        {
            Actor beeLead = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.QBeeLeader);
            // Null-checked as in InitQuestNavs, since the bee leader may not be present.
            if (beeLead != null)
                beeLead.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }

    }
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.DA5_OpenBlueEntrance)
            InitQuestNavs(args.ssr);
    }

}
