/*
 * Antwan gives the stonefish moving quest once the stonefish antidote quest is completed, and the
 * stonefish is the target.
 */
using Lornevel.Story;

public class MoveStonefishMonitor : QuestMonitor
{
	public MoveStonefishMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return (QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish));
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
				ActorId.StoneFish
			};
		}
	}
}
