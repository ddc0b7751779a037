/*
 * Describes the VA3_FreeRocket quest: Aras gives it once VA3_FreeAras is completed, and its target
 * is the spaceship actor rather than Aras.
 */
using Lornevel;
using Lornevel.Story;

public class FreeRocketMonitor : QuestMonitor
{
	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeRocket); } }

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeAras); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.Aras
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			return new[]
			{
				ActorId.ArasSpaceship
			};
		}
	}
	#endregion
}
