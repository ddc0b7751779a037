/*
 * Points the reversed rain dance quest at Speurneus.
 */
using Lornevel.Story;

public class LearnReversedRainDanceMonitor : QuestMonitor
{
	public LearnReversedRainDanceMonitor()
    {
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
