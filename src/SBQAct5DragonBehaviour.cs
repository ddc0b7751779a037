/*
 * Once the story state has loaded, deactivates this GameObject unless QA1_ResolvePinkFog is
 * completed; nothing here turns it back on.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SBQAct5DragonBehaviour : MonoBehaviour, IClonableBehaviour
{
	private IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		if (!GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog))
		{
			base.gameObject.SetActive(false);
		}
	}

	public MonoBehaviour CopyTo(GameObject obj)
	{
		return obj.AddComponent<SBQAct5DragonBehaviour>();
	}
}
