/*
 * Sets the quest icons of Schrijfwijze and Micky for BA3_CleanSeat once BA3_HelpSquirrels is
 * completed. The icons are computed at start against a fresh request. They are recomputed when
 * either bucket dialog ends or this quest completes, using the request from the message.
 */
using Lornevel;
using Lornevel.Story;

public class CleanSeatMonitor : QuestMonitor
{
    public CleanSeatMonitor()
    {
    }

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
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpSquirrels))
        {
            Actor celUser = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Schrijfwijze);
            // Micky is looked up by instance id, unlike Schrijfwijze, who is found by object id.
            Actor micky = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Micky);

            // After completion, both actors go inactive and are added to the request, and the rest
            // of the icon logic is skipped.
            if (IsCompleted)
            {
                celUser.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                ssr.Add(celUser.State, false);
                micky.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                ssr.Add(micky.State, false);
                return;
            }

            celUser.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(
                    DialogNames.BA3_SchrijfwijzeGeeftMissieEmmer)
                    ? QuestNavInfo.QuestIconType.QuestTarget
                    : QuestNavInfo.QuestIconType.QuestGiver;

            // Micky is a target only in the window after the full-bucket use-icon dialog and
            // before BA3_MEnKHulp; outside that window Micky is inactive.
            if ((GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer)) &&
                !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_MEnKHulp))
            {
                micky.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                micky.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            }
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_SchrijfwijzeGeeftMissieEmmer
            || args.dialog == DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer)
            InitQuestNavs(args.ssr);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
            InitQuestNavs(args.ssr);
    }

    /// <summary>
    /// Quest whose completion this monitor checks and reacts to.
    /// </summary>
    private static readonly QuestId AssociatedQuest = QuestId.BA3_CleanSeat;
}
