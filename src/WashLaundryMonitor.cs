/// <summary>
/// Describes the laundry washing quest: it is assignable once the laundry search quest is completed
/// and is given and returned to the same actor. The softener sash is listed as discardable on
/// completion. Each array getter builds a new array on every call.
/// </summary>
public class WashLaundryMonitor : QuestMonitor
{
	public override bool IsCompleted
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_WashLaundry);
		}
	}

	public override bool IsAssignable
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_SearchLaundry);
		}
	}

	public override Lornevel.Story.ActorId[] Givers
	{
		get
		{
			return new Lornevel.Story.ActorId[]
			{
				Lornevel.Story.ActorId.Alfie
			};
		}
	}

	public override Lornevel.Story.ActorId[] Targets
	{
		get
		{
			return new Lornevel.Story.ActorId[]
			{
				Lornevel.Story.ActorId.Alfie
			};
		}
	}

	public override Lornevel.Story.ActorId[] DiscardableItemsOnQuestCompleted
	{
		get
		{
			return new Lornevel.Story.ActorId[]
			{
				Lornevel.Story.ActorId.SoftnerSash
			};
		}
	}
}
