/// <summary>
/// Reports the fire test quest's completion and names a single target actor, without overriding the
/// givers.
/// </summary>
public class WinFireTestMonitor : QuestMonitor
{
	public override bool IsCompleted
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_WinFireTest);
		}
	}

	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			return new Lornevel.Story.ActorId[]
			{
				Lornevel.Story.ActorId.MadameQ
			};
		}
	}
}
