/*
 * Hides a dragon item until a named condition of the QA3_NurseDragon quest is completed. Start
 * applies the current state once the story has loaded. Later quest update or completion messages
 * can then switch the item on, but they never switch it off.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBQAct3DragonItem : MonoBehaviour, IClonableBehaviour
{	
	public string questcondition;
	
	IEnumerator Start ()
	{
		while(!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		Quest q = GameController.Story.QuestMan.GetQuest(QuestId.QA3_NurseDragon);
		SetEnabled (q.HasCompletedCondition(questcondition));
	}

	void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	void OnQuestUpdated(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)QuestId.QA3_NurseDragon)
		{
			return;
		}

		if (! args.quest.HasCompletedCondition (questcondition))
		{
			return;
		}
		
		SetEnabled (true);
	}

	void SetEnabled (bool e)
	{
		// While this component is inactive or disabled, renderers and colliders are left as they
		// are.
		if( !isActiveAndEnabled ) return;
		// Passing true includes inactive children, so their renderers and colliders are switched
		// too.
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer> (true);
		if (renderers.Length > 0)
		{
			foreach (Renderer renderer in renderers)
			{
				renderer.enabled = e;
			}
		}

		Collider[] colliders = gameObject.GetComponentsInChildren<Collider> (true);
		if (colliders.Length > 0)
		{
			foreach(Collider collider in colliders)
			{
				collider.enabled = e;
			}
		}
	}

	public MonoBehaviour CopyTo (GameObject obj)
	{
		// The copy keeps the same condition name, so a cloned item reacts to the same quest
		// condition.
		SBQAct3DragonItem comp = obj.AddComponent<SBQAct3DragonItem> ();
		comp.questcondition = questcondition;

		return comp;
	}
}
