/// <summary>
/// Pairs a quest id, cast from an int, with a free-form condition string.
/// </summary>
public class QuestConditionParams
{
	public QuestConditionParams()
	{
	}

	public QuestConditionParams(int questId, string condition)
	{
		this.id = (QuestId)questId;
		this.condition = condition;
	}

	public QuestId id;

	public string condition;
}
