/*
 * Sikki gives the ice river quest only in act 5.
 */
using Lornevel.Story;

public class PurifyIceRiverMonitor : QuestMonitor
{
	public PurifyIceRiverMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return (GameController.Story.CurrentAct == 5);
		}
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Sikki
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			// Once the toxic waste quest is assigned, there is no target. Before that, the target
			// is the sampling spot while neither the river sample nor the iron drums are held, and
			// Kuurkweker while the sample is held. With only the drums held, there is no target.
			if (!QuestMan.IsAssigned(QuestId.AA5_ClearToxicWaste))
			{
				BackPack backPack = GameController.Story.BackPack;
				if (!backPack.ContainsActorByObjectId(ActorId.SampleIceRiver) && 
                    !backPack.ContainsActorByObjectId(ActorId.SheetIronDrums))
				{
					return new ActorId[]
					{
						ActorId.RiverSampleSpot
					};
				}
				if (backPack.ContainsActorByObjectId(ActorId.SampleIceRiver))
				{
					return new ActorId[]
					{
						ActorId.Kuurkweker
					};
				}
			}
			return EmptyActorIdList;
		}
	}
}
