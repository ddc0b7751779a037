/*
 * Polpo gives the new song quest once the quest to find him is completed, and Hydira is its
 * target.
 */
using Lornevel.Story;

public class NewSongForHydiraMonitor : QuestMonitor
{
	public NewSongForHydiraMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA5_FindPolpo);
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
			return new ActorId[]
			{
				ActorId.Hydira
			};
		}
	}
}
