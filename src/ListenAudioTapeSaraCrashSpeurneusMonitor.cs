using Lornevel.Story;

/// <summary>
/// Jalvitia hands out the Sara crash tape quest once the storm quest is done; Speurneus is the target.
/// </summary>
public class ListenAudioTapeSaraCrashSpeurneusMonitor : QuestMonitor
{

    public ListenAudioTapeSaraCrashSpeurneusMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            // Requires completion of the storm quest, not just its assignment.
            return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_StopStorm);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Jalvitia
            };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[]
            {
                ActorId.Speurneus
            };
        }
    }
}
