/*
 * Offers the snow monkeys quest after the Calypso Bar action plan quest is completed.
 */
using Lornevel.Story;

public class GetSnowMonkeysOutMonitor : QuestMonitor
{
	public GetSnowMonkeysOutMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return (QuestMan.IsCompleted(QuestId.AA3_ExecuteActionPlanCalypsoBar));
		}
	}

	public override ActorId[] Givers
	{
		get
		{
            // Balthasar gives the quest until his reminder dialog about fixing the ship has
            // finished, and Sibold gives it after that.
            if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip))
            {
                return new ActorId[]
                {
                    ActorId.Balthasar
                };
            }
            else
            {
                return new ActorId[]
                {
                    ActorId.Sibold
                };
            }
		}
	}
}
