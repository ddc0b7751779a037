/*
 * Describes the VA4_GetPatent quest, which VulkamaPatent gives once VA4_MakeFirecocktail is
 * completed.
 */
using Lornevel;
using Lornevel.Story;

public class GetPatentMonitor : QuestMonitor
{
	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetPatent); } }

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_MakeFirecocktail); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.VulkamaPatent
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			// Without the Patent item in the backpack, HapHamster is also listed; once the Patent
			// is held, only VulkamaPatent remains.
			if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Patent))
			{
				return new[]
				{
					ActorId.VulkamaPatent
				};
			} else
			{
				return new[]
				{
					ActorId.HapHamster,
					ActorId.VulkamaPatent
				};
			}
		}
	}
	#endregion
}
