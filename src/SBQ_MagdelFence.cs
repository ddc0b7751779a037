/*
 * Keeps a fence open while the lost-animals quest is incomplete and closes it once that quest
 * completes. DoInit finds the fence and sets it once. While the component is enabled, every
 * quest-completed message re-checks the state, whichever quest it was.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBQ_MagdelFence : StoryBehaviour
{
	static readonly QuestId AssociatedQuest = QuestId.QA2_FindLostAnimals;

	FenceBehaviour fence;

	protected override void DoInit()
	{
		fence = Actor.ActorInstance.gameObject.GetComponent<FenceBehaviour>();
		SetCurrentActiveState();
	}

	void SetCurrentActiveState()
	{
		QuestManager questManager = GameController.Story.QuestMan;
		fence.OpenFence(! questManager.IsCompleted(AssociatedQuest));
	}

	void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		SetCurrentActiveState();
	}
}
