/*
 * Balthasar gives the Ondine curse quest after the communication quest with him is completed.
 */
using Lornevel.Story;

public class LiftCurseOndineMonitor : QuestMonitor
{
	public LiftCurseOndineMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
            return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_CommunicationBalthasar);
        }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Balthasar
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			// Polpo stays the target until the Oxibells quest is assigned, and after that there is
			// none.
			if (!QuestMan.IsAssigned(QuestId.AA2_FindOxibells))
			{
				return new ActorId[]
				{
					ActorId.Polpo
				};
			}
			return EmptyActorIdList;
		}
	}
}
