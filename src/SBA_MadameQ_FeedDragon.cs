/*
 * When AA1_FeedDragonAquarie completes, this behaviour completes the BroughtMQ condition of
 * AA1_BringMQ with the save request carried in the message. It then starts a teleport whose
 * callback forces a loader check.
 */
using Lornevel;
using Lornevel.Story;
public class SBA_MadameQ_FeedDragon : DefaultStoryBehaviour
{
	private void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	private void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}
	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA1_FeedDragonAquarie)
		{
			GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_BringMQ, QuestConditions.AA1_BringMQ.BroughtMQ, args.ssr);
			base.InitiateTeleport(delegate
			{
				Actor.ForceLoaderCheck();
			});
		}
	}
}
