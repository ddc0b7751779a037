/*
 * Madame Q gives the quest once the pin code tablet is in the backpack, and Kosmon gives it before
 * that. Oculientje is always the target.
 */
using Lornevel.Story;

public class FindUnderwaterGearMonitor : QuestMonitor
{
    public FindUnderwaterGearMonitor() { }

    public override ActorId[] Givers
    {
        get
        {
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet))
                return new[] { ActorId.MadameQ };

            return new[] { ActorId.Kosmon };
        }
    }

    public override ActorId[] Targets
    {
        get { return new[] { ActorId.Oculientje }; }
    }
}
