/*
 * Makes the ship quest assignable after AA1_FindAirtightSuit is completed, with Veiligeit as
 * giver.
 */
using Lornevel.Story;

public class SecureDangerousShipMonitor : QuestMonitor
{
    public SecureDangerousShipMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA1_FindAirtightSuit);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new[] {ActorId.Veiligeit};
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            // Antwan stays the target until a MetalTrunk is in the backpack; after that the quest
            // has no targets.
            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.MetalTrunk))
                return QuestMonitor.EmptyActorIdList;
            else
                return new[] {ActorId.Antwan};
        }
    }
}
