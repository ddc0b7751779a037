/*
 * Assignable only in act five and given by Speurneus.
 */
using Lornevel.Story;

public class FindPolpoMonitor : QuestMonitor
{
    public FindPolpoMonitor() { }

    public override bool IsAssignable
    {
        get { return GameController.Story.CurrentAct == 5; }
    }

    public override ActorId[] Givers { get { return new[] { ActorId.Speurneus }; } }

    public override ActorId[] Targets
    {
        get
        {
            ActorState state = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.TrinketDepositSpot).State;
            // The deposit spot's trinketsgiven number is truncated to an int. Only exactly 5
            // switches the target to Polpo; for example, 4 keeps the deposit spot as the target.
            int trinketsGiven = (int)state.GetNumber("trinketsgiven");
            if (trinketsGiven == 5)
                return new[] { ActorId.Polpo };
            
            return new[] { ActorId.TrinketDepositSpot };
        }
    }
}
