/// <summary>
/// Reports the dam picture quest as completed through the quest manager.
/// </summary>
public class TakePictureDamMonitor : QuestMonitor
{
	public override bool IsCompleted
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_TakePictureDam);
		}
	}
}
