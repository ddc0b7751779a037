using Lornevel;
using Lornevel.Story;

/// <summary>
/// The quest will track wether the player gets the unique Drake Gift
/// </summary>
class UniqueDragonGiftMonitor : QuestMonitor
{
	public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(QuestId.DA2_UniqueDragonGift);

	public override void StartMonitor()
	{
		Messenger.AddListener(Messages.BackPackChanged , Check);
		Check();
	}

	public void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged , Check);
	}

	/// <summary>
	/// Checks if the oven mitts are in the player their backpack
	/// </summary>
	public void Check()
	{
		if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.OvenMitts))
		{
			Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.DA2_UniqueDragonGift);
			StateSaveRequest ssr = new StateSaveRequest();
			
			// The condition is completed only once, but DragonGift is assigned on every check that
			// finds the mitts.
			if (!quest.Completed)
			{
				quest.CompleteCondition("boughtpresent" , ssr);
			}
			
			//Need to immediatly enable the DragonGift Quest
			//We disable this quest -after- its conditions are met, as there is no 
			//Direct control/pickup anymore from the dragon his inventory
			GameController.Story.QuestMan.AssignQuest(QuestId.DA2_DragonGift , ssr , null);
			
			ssr.Execute();
			
			// One-shot: after the mitts are found, backpack changes are no longer watched.
			Messenger.RemoveListener(Messages.BackPackChanged , Check);
		}
	}
}
