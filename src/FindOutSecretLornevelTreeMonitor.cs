/*
 * StartMonitor subscribes to dialog endings, quest updates and quest completions, with the last
 * two sharing one handler. It then sets the markers and fills the checklist on a save request that
 * it executes. InitQuestNavs waits for the clean-seat quest. It then sets the Schrijfwijze giver
 * or turn-in marker and turns each interviewee's marker off once that interviewee is ticked on the
 * list. UpdateChecklist ensures every interviewee is on the list, but only once the quest is
 * completed. The static Ba3InterviewsDone lets other code ask whether the MadameQ, BusyBee and
 * Unicorn entries are ticked.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Tracks the interviews about the Lornevel tree secret through the interview list checklist and its
/// characters' markers.
/// </summary>
public class FindOutSecretLornevelTreeMonitor : QuestMonitor
{
    /// <summary>
    /// Drives both the per-actor marker loop in InitQuestNavs and the full list fill in
    /// UpdateChecklist, so adding an id here affects both.
    /// </summary>
    public static readonly List<ActorId> InterviewChecklist = new List<ActorId>
    {
        ActorId.BusyBee,
        ActorId.MadameQ,
        ActorId.Unicorn,
        ActorId.Kwiet
    };

    /// <summary>
    /// When any of these dialogs ends, OnDialogFinished refreshes the markers and the checklist.
    /// </summary>
    private static readonly string[] InterviewDialogs =
    {
        DialogNames.BA3_BezigeBijtjesGeheimLornevelboom,
        DialogNames.BA3_MQGeheimLornevelboom,
        DialogNames.BA3_EenhoornGeheimLornevelboom,
        DialogNames.BA4_KwietGeheimLornevelboom
    };

    private static readonly QuestId AssociatedQuest = QuestId.BA3_FindOutSecretLornevelTree;

    public override bool IsCompleted
    {
        get
        {
            // Needs both the quest being completed and the interview list being discardable by
            // hand; quest completion alone returns false.
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest) &&
                   GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList).State.DiscardByHandEnabled;
        }
    }

    public static bool Ba3InterviewsDone()
    {
        Actor list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);

        // Kwiet is not checked here, so this can return true while the fourth checklist entry is
        // still open.
        return
            list.CompletedOnCheckList(ActorId.MadameQ) &&
            list.CompletedOnCheckList(ActorId.BusyBee) &&
            list.CompletedOnCheckList(ActorId.Unicorn);
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        // Completion shares the OnQuestUpdated handler, so it refreshes the checklist and markers
        // exactly as an update does.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);

        InitQuestNavs();

        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        ssr.Execute();
    }

    private static void UpdateChecklist(StateSaveRequest ssr)
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(AssociatedQuest);

        // An unassigned quest leaves the list untouched. An assigned but unfinished quest does
        // too, since only the completed branch below writes.
        if (!quest.Assigned)
        {
            return;
        }

        Actor list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);

        if (quest.Completed)
        {
            // This runs on start and on every relevant update or dialog, so EnsureItemOnChecklist
            // is called for all four ids each time the quest is completed.
            foreach (ActorId id in InterviewChecklist)
            {
                list.EnsureItemOnChecklist(id, ssr);
            }
        }
    }

    private static void InitQuestNavs()
    {
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_CleanSeat))
        {
            return;
        }

        ActorManager am = GameController.Story.ActorMan;
        DialogManager dm = GameController.Story.DialogMan;

        Actor schrijfwijze = am.FindActorByObjectId(ActorId.Schrijfwijze);
        // Once the secret quest is completed, the Schrijfwijze marker is left as it was.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree))
        {
            schrijfwijze.State.CurrentQuestStatus = dm.IsDialogFinished(DialogNames.BA3_SchrijfwijzeGeeftMissieGeheim)
                ? QuestNavInfo.QuestIconType.QuestTurnIn
                : QuestNavInfo.QuestIconType.QuestGiver;
        }

        Actor list = GameController.Story.ActorMan.FindActorByObjectId(ActorId.InterviewList);

        foreach (ActorId id in InterviewChecklist)
        {
            Actor actor = am.FindActorByObjectId(id);
            // Interviewees not yet ticked on the list get a turn-in marker, and ticked ones go
            // inactive.
            actor.State.CurrentQuestStatus = list.CompletedOnCheckList(id)
                ? QuestNavInfo.QuestIconType.Inactive
                : QuestNavInfo.QuestIconType.QuestTurnIn;
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    private static void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            // The checklist is updated before the markers are recomputed, so the markers read the
            // list after its entries have been ensured. OnDialogFinished runs the two in the
            // opposite order.
            UpdateChecklist(args.ssr);
            InitQuestNavs();
        }
    }

    private static void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_SchrijfwijzeGeeftMissieGeheim ||
            InterviewDialogs.Contains(args.dialog) || args.dialog == DialogNames.BA4_SchrijfwijzeRapportGeheim)
        {
            InitQuestNavs();
            UpdateChecklist(args.ssr);
        }
    }
}
