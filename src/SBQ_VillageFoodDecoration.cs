/*
 * Food decoration shown only once QA1_SolveHunger is assigned: init sets its active state from
 * that, and the end of the QA1Bendert cutscene turns it on.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_VillageFoodDecoration : StoryBehaviour
{
	private static readonly QuestId AssociatedQuest = QuestId.QA1_SolveHunger;

	protected override void DoInit()
	{
		base.gameObject.SetActive(GameController.Story.QuestMan.IsAssigned(AssociatedQuest));
	}

	private void OnCutsceneEnded(string cutscene)
	{
		if (cutscene == GlobalNames.QA1BendertCutscene)
		{
			base.gameObject.SetActive(true);
		}
	}

	private void Awake()
	{
		// Subscribed in Awake and dropped only in OnDestroy, so the callback stays registered
		// after DoInit deactivates the object and can turn it back on.
		Messenger.AddListener<string>(Messages.CutsceneEnded, new Callback<string>(OnCutsceneEnded));
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, new Callback<string>(OnCutsceneEnded));
	}
}
