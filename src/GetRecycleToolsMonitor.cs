/*
 * Speurneus gives the recycle tools quest only after both the Fopstaartjes quest and the snow
 * monkey igloo quest are completed.
 */
using Lornevel.Story;

public class GetRecycleToolsMonitor : QuestMonitor
{
	public GetRecycleToolsMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return (QuestMan.IsCompleted(QuestId.AA3_SaveFopstaartjes) &&
					QuestMan.IsCompleted(QuestId.AA3_BuildIglooForSnowMonkeys));
		}
	}

	public override ActorId[] Givers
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
