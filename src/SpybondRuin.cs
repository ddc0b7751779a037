/*
 * On mobile platforms, after the story state loads and while this object is active in the
 * hierarchy, reacts once statuerevealed is set. It then shows MobileOpen and hides MobileClosed
 * under the MOBILESpybondruin object; otherwise nothing changes.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SpybondRuin : MonoBehaviour
{
	public GameObject mobileOpen;

	public GameObject mobileClosed;

	private IEnumerator Start()
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		if (Application.isMobilePlatform && base.gameObject.activeInHierarchy)
		{
			SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
			if (sceneState.GetBool("statuerevealed"))
			{
				bool statueRevealed = sceneState.GetBool("statuerevealed");
				GameObject mobileRuin = GameObject.Find("MOBILESpybondruin");
				mobileRuin.FindChildRecursively("MobileClosed").gameObject.SetActive(!statueRevealed);
				mobileRuin.FindChildRecursively("MobileOpen").gameObject.SetActive(statueRevealed);
			}
		}
	}
}
