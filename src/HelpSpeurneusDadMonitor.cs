/*
 * Declares the Speurneus dad quest. Speurneus is both giver and target, and the quest can be
 * assigned while the petrol quest is assigned.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class HelpSpeurneusDadMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Speurneus };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Speurneus };
        }
    }
}
