/*
 * Makes the Balthasar rescue assignable only after both AA4_GetMickyAndKwickyHome and
 * AA4_MakeFarAwayGlass are completed, with AtlanticPuffinPebbels as giver.
 */
using Lornevel;
using Lornevel.Story;

public class SaveBalthasarMonitor : QuestMonitor
{
    public SaveBalthasarMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome) && QuestMan.IsCompleted(QuestId.AA4_MakeFarAwayGlass);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.AtlanticPuffinPebbels};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // The target switches from Flip to Balthasar as soon as an Oxibel is in the backpack.
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Oxibel))
                return new[] {ActorId.Balthasar};
            else
                return new[] {ActorId.Flip};
        }
    }
}
