/*
 * Offers the baby turtles quest only during act 5, and Antwan is both its giver and its target.
 */
using Lornevel.Story;

public class GetBabyTurtlesToSeaMonitor : QuestMonitor
{

    public GetBabyTurtlesToSeaMonitor()
	{
	}

	public override bool IsAssignable
	{
		get
		{
			return GameController.Story.CurrentAct == 5;
		}
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Antwan
			};
		}
	} 

	public override ActorId[] Targets
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Antwan
			};
		}
	}
}
