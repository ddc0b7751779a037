/*
 * Polpo gives this audio tape quest and the tapedeck is its target. Assignability is left to the
 * base class.
 */
using Lornevel.Story;

public class ListenAudioTapeKosmonMQMonitor : QuestMonitor
{
    public ListenAudioTapeKosmonMQMonitor()
    {
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Polpo
            };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Tapedeck
            };
        }
    }
}
