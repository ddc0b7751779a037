/*
 * Reports the field-cleaning quest to the quest system: it becomes assignable once the Rake is in
 * the backpack, Heron is both giver and target, and completion is read from the quest manager. No
 * message listeners are set up.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class CleanFieldMonitor : QuestMonitor
{
    public CleanFieldMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rake);
        }
    }

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_CleanField);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Heron };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Heron };
        }
    }
}
