/*
 * Chooses the Tomte's oneliner set from the act, quest progress and one finished dialog, then
 * enables the oneliners.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_Idle : StoryBehaviour
{
    protected override bool PreLoadOneliners
    {
        get
        {
            // always pre-load these onelines
            return true;
        }
    }

    protected override void DoInit()
    {
        // The branches go from latest progress to earliest and the first match wins. For example,
        // in act 5 CurrentAct > 4 selects BA5_0 to BA5_4. In act 6 or later, BA5_5 and BA5_6 are
        // used.
        if (GameController.Story.CurrentAct > 5)
        {
            actorOneliners.oneliners = Enumerable.Range(5, 2).Select(i => "oneliner_Tomte_BA5_" + i).ToArray();
        }
        else if (GameController.Story.CurrentAct > 4)
        {
            actorOneliners.oneliners = Enumerable.Range(0, 5).Select(i => "oneliner_Tomte_BA5_" + i).ToArray();
        }
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
        {
            // Range(3, 8) yields indices 3 to 10, so after the waterfall repair the set is BA4_3
            // to BA4_10.
            actorOneliners.oneliners = Enumerable.Range(3, 8).Select(i => "oneliner_Tomte_BA4_" + i).ToArray();
        }
        else if (GameController.Story.QuestMan.IsAssigned(QuestId.BA4_RepairWaterfall))
        {
            actorOneliners.oneliners = Enumerable.Range(0, 7).Select(i => "oneliner_Tomte_BA4_" + i).ToArray();
        }
        else if (GameController.Story.CurrentAct > 2)
        {
            // This act-3 check comes before the BA2 checks, so any act after 2 uses the BA3 lines
            // no matter how the BA2 quests went.
            actorOneliners.oneliners = Enumerable.Range(0, 8).Select(i => "oneliner_Tomte_BA3_" + i).ToArray();
        }
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_NurseBeeSting))
        {
            actorOneliners.oneliners = Enumerable.Range(10, 2).Select(i => "oneliner_Tomte_BA2_" + i).ToArray();
        }
        else if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_BoskoeienTube))
        {
            actorOneliners.oneliners = Enumerable.Range(4, 4).Select(i => "oneliner_Tomte_BA2_" + i).ToArray();
        }
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom))
        {
            actorOneliners.oneliners = Enumerable.Range(12, 5).Select(i => "oneliner_Tomte_BA2_" + i).ToArray();
        }

        // If no branch matches, the existing oneliners are left unchanged and are still enabled.
        actorOneliners.enabled = true;
    }
}
