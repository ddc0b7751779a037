/*
 * Polpo gives the Balthasar sleep quest while the Ondine curse quest is assigned.
 */
using Lornevel.Story;

public class HelpBalthasarSleepMonitor : QuestMonitor
{
	public HelpBalthasarSleepMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.AA2_LiftCurseOndine);
		}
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
			// Balthasar is the target only after the Oxibells quest is completed, and until then
			// there is none.
			return GameController.Story.QuestMan.IsCompleted(QuestId.AA2_FindOxibells) ? 
					new ActorId[] { ActorId.Balthasar } : 
					EmptyActorIdList;
		}
	}
}
