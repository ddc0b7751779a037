/*
 * Chooses which oneliners the ostrich says from the act and the completion of two BA4 quests, and
 * destroys the ostrich before act 4. When either of those quests completes, the list is chosen
 * again once.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBB_Ostrich_Idle : StoryBehaviour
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
        // Oneliners are enabled before the list is chosen, and SetActorOneliners may destroy the
        // object on the same call.
        actorOneliners.enabled = true;
        SetActorOneliners();

        if (gameObject != null)
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    private void SetActorOneliners()
    {
        // The checks run from the latest story progress to the earliest, so the first match wins.
        // For example, in act 4 with both quests done, the foam egg branch gives BA4_4 to BA4_6.
        if (GameController.Story.CurrentAct > 4)
        {
            actorOneliners.oneliners = Enumerable.Range(0, 6).Select(i => "oneliner_Struisvogels_BA5_" + i).ToArray();
        }
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg))
        {
            actorOneliners.oneliners = Enumerable.Range(4, 3).Select(i => "oneliner_Struisvogels_BA4_" + i).ToArray();
        }
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
        {
            actorOneliners.oneliners = Enumerable.Range(0, 3).Select(i => "oneliner_Struisvogels_BA4_" + i).ToArray();
        }
        else if (GameController.Story.CurrentAct > 3)
        {
            // Range(2, 1) yields only index 2, so before either quest is done the ostrich repeats
            // the single line BA4_2.
            actorOneliners.oneliners = Enumerable.Range(2, 1).Select(i => "oneliner_Struisvogels_BA4_" + i).ToArray();
        }
        else
        {
            // remove
            Destroy(gameObject);
        }
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.BA4_RepairWaterfall || args.quest.Id == (int)QuestId.BA4_OstrichFoamEgg)
        {
            // reload
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            SetActorOneliners();
        }
    }
}
