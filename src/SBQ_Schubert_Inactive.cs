/*
 * Hides an actor's renderers and colliders, including those on inactive children, until the
 * lost-animals quest is complete. DoInit checks the quest once. A quest-completed listener, added
 * in Awake and removed in OnDestroy, re-enables everything when that specific quest completes.
 * Nothing here hides the actor again.
 */
using UnityEngine;
using Lornevel;

public class SBQ_Schubert_Inactive : StoryBehaviour
{
	protected override void DoInit()
	{
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.QA2_FindLostAnimals))
		{
			SetEnabled(false);
		}
	}

	void SetEnabled(bool e)
	{
		if (gameObject == null)
		{
			return;
		}
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(true);
		if (renderers.Length > 0)
		{
			foreach (Renderer rend in renderers)
			{
				rend.enabled = e;
			}
		}

		Collider[] cols = gameObject.GetComponentsInChildren<Collider>(true);
		if (gameObject.GetComponentsInChildren<Collider>(true).Length > 0)
		{
			foreach (Collider col in cols)
			{
				col.enabled = e;
			}
		}
	}

	void Awake()
	{
		Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(Lornevel.Story.QuestMessageArgs args)
	{
		// The quest id arrives as an int, so the enum value is cast for the comparison.
		if (args.quest.Id == (int)QuestId.QA2_FindLostAnimals)
		{
			SetEnabled(true);
		}
	}
}
