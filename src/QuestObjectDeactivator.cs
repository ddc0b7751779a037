/*
 * Hides its GameObject according to the progress of one quest or one named quest condition. Start
 * waits for actors to be started, then checks four flags that are ORed together; any match
 * deactivates the object. While the object is enabled, QuestCompleted and QuestUpdated messages
 * apply only the two "on completed" flags, so the two "before" flags are applied only in Start.
 * Deactivating the object runs OnDisable, which removes both listeners, and nothing here turns the
 * object back on.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Lornevel;

public class QuestObjectDeactivator : MonoBehaviour, IClonableBehaviour
{
	/// <summary>
	/// Default quest used when none is set in the inspector.
	/// </summary>
	public QuestId associatedQuest = QuestId.QA1_ResolvePinkFog;

	public bool disableOnQuestCompleted = true;
	public bool disableBeforeQuestCompleted;

	public string questcondition;

	public bool disableOnConditionCompleted;
	public bool disableBeforeConditionCompleted;

	public MonoBehaviour CopyTo(GameObject obj)
	{
		var newComponent = obj.AddComponent<QuestObjectDeactivator>();
		newComponent.disableOnQuestCompleted = disableOnQuestCompleted;
		newComponent.disableBeforeQuestCompleted = disableBeforeQuestCompleted;

		newComponent.questcondition = questcondition;
		newComponent.disableOnConditionCompleted = disableOnConditionCompleted;
		newComponent.disableBeforeConditionCompleted = disableBeforeConditionCompleted;

		newComponent.associatedQuest = associatedQuest;
		return newComponent;
	}

	// Use this for initialization
	IEnumerator Start()
	{
		while (!GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		var quest = GameController.Story.QuestMan.GetQuest(associatedQuest);
		// Example: with only disableBeforeConditionCompleted set and the condition still open, the
		// fourth term is true and the object is hidden at start.
		if( (disableOnQuestCompleted && quest.Completed) ||
		    (disableBeforeQuestCompleted && !quest.Completed) ||
			(disableOnConditionCompleted && quest.HasCompletedCondition(questcondition)) ||
			(disableBeforeConditionCompleted && !quest.HasCompletedCondition(questcondition)))
			gameObject.SetActive(false);
	}

	void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
	}

	void OnQuestUpdated(QuestMessageArgs args)
	{
		// Quest ids arrive as ints, so the enum is cast before comparing.
		if (args.quest.Id == ((int)associatedQuest) && disableOnConditionCompleted && args.quest.HasCompletedCondition(questcondition))
			gameObject.SetActive(false);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (disableOnQuestCompleted && args.quest.Id == ((int)associatedQuest))
			gameObject.SetActive(false);
	}
}
