/*
 * Keeps exactly one of two copies, depending on the spawn point. The "Dirty" copy stays only after
 * act 3 and before the waterfall repair, and the other copy stays in every other case.
 */
using Lornevel.Story;
using UnityEngine;

public class SBB_VanKwaak : StoryBehaviour
{
    protected override void DoInit()
    {
        var isDirtySpawn = Actor.State.SpawnPoint.Contains("Dirty");
        if (isDirtySpawn)
        {
            if (GameController.Story.CurrentAct <= 3 || GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
            {
                // remove
                Destroy(gameObject);
            }
        }
        else
        {
            if (GameController.Story.CurrentAct > 3 && !GameController.Story.QuestMan.IsCompleted(QuestId.BA4_RepairWaterfall))
            {
                // remove
                Destroy(gameObject);
            }
        }
    }
}
