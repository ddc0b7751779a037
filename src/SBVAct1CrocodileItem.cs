/*
 * Toggles this object's renderers and colliders by whether one condition of the
 * VA1_GetCrocodileTears quest is met. Start applies the loaded state, and later quest-updated or
 * quest-completed messages can switch the object on but never off.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBVAct1CrocodileItem : MonoBehaviour, IClonableBehaviour
{
	public string questcondition;

	private IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.VA1_GetCrocodileTears);
		SetEnabled(quest.HasCompletedCondition(questcondition));
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		// Only messages for quest Id 165 count, and the condition named by questcondition must
		// already be completed in the quest the message carries.
		if (args.quest.Id == 165 && args.quest.HasCompletedCondition(questcondition))
		{
			SetEnabled(true);
		}
	}

	private void SetEnabled(bool e)
	{
		// Returns without change while this component or its GameObject is inactive, so a Start
		// call or message arriving then leaves renderers and colliders as they were.
		if (!base.isActiveAndEnabled)
		{
			return;
		}
		Renderer[] renderers = base.gameObject.GetComponentsInChildren<Renderer>(true);
		if (renderers.Length != 0)
		{
			foreach (Renderer renderer in renderers)
			{
				renderer.enabled = e;
			}
		}
		Collider[] colliders = base.gameObject.GetComponentsInChildren<Collider>(true);
		if (colliders.Length != 0)
		{
			foreach (Collider collider in colliders)
			{
				collider.enabled = e;
			}
		}
	}

	public MonoBehaviour CopyTo(GameObject obj)
	{
		SBVAct1CrocodileItem copy = obj.AddComponent<SBVAct1CrocodileItem>();
		copy.questcondition = questcondition;
		return copy;
	}
}
