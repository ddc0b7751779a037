/*
 * Balthasar gives the far away glass quest from act 4 onward.
 */
using Lornevel.Story;

public class MakeFarAwayGlassMonitor : QuestMonitor
{

	public MakeFarAwayGlassMonitor()
    {
	}

	public override bool IsAssignable
	{
		get
		{
			return (GameController.Story.CurrentAct >= 4);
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
			// With the infrared lens in the backpack the player is sent to Balthasar, and without
			// it to Sibold.
			if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.InfraredLens))
            {
                return new ActorId[]
                {
                    ActorId.Balthasar
                };
            }
			return new ActorId[]
			{
				ActorId.Sibold
			};
		}
    }
}
