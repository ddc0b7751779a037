/*
 * Quest monitor that is assignable after BringMQ is completed and is given by Madame Q.
 */
using Lornevel.Story;

public class FindAirtightSuitMonitor : QuestMonitor
{
    public FindAirtightSuitMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_BringMQ); }
    }

    public override ActorId[] Givers
    {
        get { return new[] { ActorId.MadameQ }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            bool hasAirtightSuit = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.AirtightSuit);
            // The target is one of two raw actor id numbers, chosen by whether the airtight suit
            // is in the backpack: 80 when it is, 2211 when it is not.
            return new[] { (ActorId)(hasAirtightSuit ? 80 : 2211) };
        }
    }
}
