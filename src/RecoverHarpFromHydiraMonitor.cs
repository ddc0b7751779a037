/*
 * Speurneus gives the harp recovery quest after the Sara crash audio tape quest is completed.
 */
using Lornevel.Story;

public class RecoverHarpFromHydiraMonitor : QuestMonitor
{
	public RecoverHarpFromHydiraMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);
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

	public override ActorId[] Targets
	{
		get
		{
			// The target is the harp until it is in the backpack, then Polpo.
			if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Harp))
			{
				return new ActorId[]
				{
					ActorId.Polpo
				};
			}
			return new ActorId[]
			{
				ActorId.Harp
			};
		}
	}
}
