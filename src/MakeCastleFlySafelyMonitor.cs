/*
 * Declares the castle flight quest with Aballon as target; its completion is read from the quest
 * manager on every get.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class MakeCastleFlySafelyMonitor : QuestMonitor {
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_MakeCastleFlySafely);
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Aballon };
        }
    }


}
