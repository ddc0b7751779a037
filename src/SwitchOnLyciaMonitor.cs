/*
 * Reports the quest to switch on Lycia, assignable while MakeHackingDevice is assigned, with
 * Kosmon as giver.
 */
using Lornevel.Story;

public class SwitchOnLyciaMonitor : QuestMonitor
{
    public SwitchOnLyciaMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA1_MakeHackingDevice);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Kosmon };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // There is no target until FindDreamSleepers is completed. After that the dream
            // machine is the target until DreamOne is in the backpack, and then Lycia is.
            if (QuestMan.IsCompleted(QuestId.PA1_FindDreamSleepers))
            {
                if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DreamOne))
                {
                    return new ActorId[] { ActorId.Lycia };
                }
                else
                {
                    return new ActorId[] { ActorId.PlanetapieDreamMachine };
                }
            }
            else
            {
                return EmptyActorIdList;
            }
        }
    }
}
