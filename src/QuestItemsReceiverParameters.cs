/*
 * Typed accessors over the behaviour's JSON state for QuestItemsReceiver, one key per property,
 * plus a lazily created action wrapper for quest completion. Item and quest ids are stored as
 * numbers and cast back to their enums. SetDefaults writes every key, including the empty action
 * object the wrapper needs.
 */
using Lornevel;
using Lornevel.Story;

public class QuestItemsReceiverParameters : BehaviourParameters
{
	static readonly string OnClickDiaProp = "dialogonclick";
	static readonly string FeedbackDiaProp = "feedbackdialog";
	static readonly string OnItemDiaProp = "dialogonitem";
	static readonly string UseIconItemProp = "useiconitem";
	static readonly string QuestItemProp = "questitem";
	static readonly string ActionsOnQuestCompletedProp = "questupdateactions";
	DefaultStoryActions actionsOnQuestCompleted;

	public override string BehaviourTypeName
	{
		get { return typeof(QuestItemsReceiver).ToString(); }
	}

	public string OnClickDialog
	{
		get { return State.GetString(OnClickDiaProp); }
		set { State.SetString(OnClickDiaProp, value); }
	}

	public string FeedbackDialog
	{
		get { return State.GetString(FeedbackDiaProp); }
		set { State.SetString(FeedbackDiaProp, value); }
	}

	/// <summary>
	/// Stored under the dialogonitem key.
	/// </summary>
	public string OnQuestCompleteDialog
	{
		get { return State.GetString(OnItemDiaProp); }
		set { State.SetString(OnItemDiaProp, value); }
	}

	public ActorId UseIconItem
	{
		get { return (ActorId)(int)State.GetNumber(UseIconItemProp); }
		set { State.SetNumber(UseIconItemProp, (int)value); }
	}

	public QuestId QuestItem
	{
		get { return (QuestId)(int)State.GetNumber(QuestItemProp); }
		set { State.SetNumber(QuestItemProp, (int)value); }
	}

	/// <summary>
	/// Created once and cached; it reads its object from State on each access.
	/// </summary>
	public DefaultStoryActions ActionsOnQuestCompleted
	{
		get
		{
			if (actionsOnQuestCompleted == null)
			{
				actionsOnQuestCompleted = new DefaultStoryActions(State, ActionsOnQuestCompletedProp);
			}
			return actionsOnQuestCompleted;
		}
	}

	/// <summary>
	/// UseIconItem set to None keeps QuestItemsReceiver from creating a use-icon target.
	/// </summary>
	public override void SetDefaults()
	{
		OnClickDialog = string.Empty;
		FeedbackDialog = string.Empty;
		OnQuestCompleteDialog = string.Empty;
		UseIconItem = ActorId.None;
		QuestItem = QuestId.None;
		State.SetObject(ActionsOnQuestCompletedProp, new JSONObject());
	}
}
