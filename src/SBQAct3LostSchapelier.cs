/*
 * Hides the lost object until QA3_HelpZarek is completed. Start applies the current state after
 * the story has loaded, and a later completion message shows the object. Renderers and colliders
 * are switched together, including those on inactive children, so the object is both invisible and
 * unclickable.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBQAct3LostSchapelier : MonoBehaviour, IClonableBehaviour
{	
	IEnumerator Start ()
	{
		while(!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		bool completed = GameController.Story.QuestMan.IsCompleted(QuestId.QA3_HelpZarek);
		SetEnabled (completed);
	}

	void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)QuestId.QA3_HelpZarek)
		{
			return;
		}
		
		SetEnabled (true);
	}

	void SetEnabled (bool e)
	{
		// While this component is inactive or disabled, a completion message has no visible
		// effect.
		if( !isActiveAndEnabled ) return;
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
		// There are no fields to copy; the new component reads the quest state itself.
		SBQAct3LostSchapelier comp = obj.AddComponent<SBQAct3LostSchapelier> ();

		return comp;
	}
}
