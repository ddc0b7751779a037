/*
 * Turns the CollectibleItem on the same object on or off according to whether the chosen quest is
 * assigned. Start checks once, after the actor manager reports its actors started; while the
 * component is enabled, each QuestAssigned message runs the check again. An id the quest manager
 * cannot find logs an error and leaves the item as it is.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel.Story;
using Lornevel;

public class QuestItemActivator : MonoBehaviour, IClonableBehaviour
{
	public QuestId associatedQuest;

	// Use this for initialization
	IEnumerator Start()
	{
		// Polls once per frame, so the first check never runs before actors are started.
		while (!GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		CheckItemActive();
	}

	void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnQuestAssigned(QuestMessageArgs args)
	{
		CheckItemActive();
	}

	void CheckItemActive()
	{
		var questMan = GameController.Story.QuestMan;
		
		if (questMan.GetQuest(associatedQuest) == null)
		{
			Debug.LogErrorFormat(gameObject, "Quest Item Activator on {0} requests a non-existing quest '{1}'.\nIs this a quest from a different story?",
			                     gameObject.name, associatedQuest);
			return;
		}

		var collectable = GetComponent<CollectibleItem>();
		// Without a CollectibleItem the check does nothing.
		if (collectable != null)
			collectable.SetActivated(questMan.IsAssigned(associatedQuest));
	}

	public MonoBehaviour CopyTo(GameObject obj)
	{
		var newComponent = obj.AddComponent<QuestItemActivator>();
		newComponent.associatedQuest = associatedQuest;
		return newComponent;
	}
}
