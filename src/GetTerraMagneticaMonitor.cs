/*
 * Madame Q gives the Terra Magnetica quest only in act 5.
 */
using Lornevel.Story;

public class GetTerraMagneticaMonitor : QuestMonitor
{

	public GetTerraMagneticaMonitor()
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
				ActorId.MadameQ
			};
		}
	}

	public override ActorId[] Targets
    {
        get
        {
			// She becomes the target only once the mysterious monkey quest is completed, and
			// before that there is no target.
			if (GameController.Story.QuestMan.IsCompleted(QuestId.AA5_QuestionMysteriousMonkey))
            {
                return new ActorId[]
                {
                    ActorId.MadameQ
                };
            }
            return EmptyActorIdList;
        }
    }

}
