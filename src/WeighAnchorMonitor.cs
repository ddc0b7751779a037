/*
 * Builds the anchor quest targets from quest progress and the current act, so the array can hold
 * zero, one or two actors.
 */
using System.Collections.Generic;
using Lornevel.Story;

public class WeighAnchorMonitor : QuestMonitor
{
    public WeighAnchorMonitor()
    {
    }

    public override ActorId[] Targets
    {
        get
        {
            List<ActorId> dialogs = new List<ActorId>();
            // MadameQ takes precedence. Sikki is considered only when AA1_ProtectCrew is not
            // completed, and then needs both AA4 quests done in act 4. For example, act 2 with
            // ProtectCrew done and the storm quest unassigned gives MadameQ, then Jalvitia.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.AA1_ProtectCrew))
                dialogs.Add(ActorId.MadameQ);
            else if (QuestMan.IsCompleted(QuestId.AA4_ExtractAquamarinesFromIce) && QuestMan.IsCompleted(QuestId.AA4_FindLyricsForSelma) && GameController.Story.CurrentAct == 4)
                dialogs.Add(ActorId.Sikki);
            // Jalvitia is added in act 2 until the storm quest is assigned, in addition to any
            // earlier entry.
            if ((GameController.Story.CurrentAct == 2) && !QuestMan.IsAssigned(QuestId.AA2_StopStorm))
            {
                dialogs.Add(ActorId.Jalvitia);
            }
            return dialogs.ToArray();
        }
    }
}
