/*
 * Watches for QA3_SavePrincess completion and then triggers the 'Saviour' button action. Listening
 * starts only in StartMonitor, which the base runs after story state loads while the quest is
 * still open; the quest is assignable once QA3_FindSecrets is assigned, and the waterwell is both
 * giver and target.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Triggers the 'Saviour' action when the 'Save princess' quest gets completed.
/// </summary>
public class SavePrincessMonitor : QuestMonitor
{
	private static readonly QuestId AssociatedQuest = QuestId.QA3_SavePrincess;

	public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(AssociatedQuest);

	public override bool IsAssignable => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FindSecrets);

	public override ActorId[] Givers => new ActorId[] { ActorId.Waterwell };

	public override ActorId[] Targets => new ActorId[] { ActorId.Waterwell};

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			Actions.PressedButtonAction("Saviour");
			
			// Unsubscribing after the first match makes the 'Saviour' action fire once per
			// monitor.
			Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		}
	}
}
