/*
 * Shows either the intact or the broken house, depending on whether the BA2_PickMagentaMushroom
 * quest is completed. Start launches a coroutine that waits until story state is loaded and actors
 * have started. It then caches the broken house and applies the quest state once. While the
 * component is enabled, a QuestCompleted listener swaps the houses as soon as that quest finishes.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBBAct2TomteHouseBehaviour : MonoBehaviour
{
	private const string KoboldHouseTomteBrokenName = "KoboldHouseTomteBroken";
	private const string KoboldHouseTomteName = "KoboldHouseTomte";
	private const string localatTomteHouseName = "localatTomteHouse";

	private GameObject brokenHouse;

	private void Start()
	{
		StartCoroutine(InitializeBehaviour());
	}

	private IEnumerator InitializeBehaviour()
	{
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		// The lookup must run before the broken house is deactivated below, because
		// GameObject.Find only returns active objects; DisableHouse later depends on this cached
		// reference to show it again.
		brokenHouse = GameObject.Find(KoboldHouseTomteBrokenName);

		if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom))
		{
			DisableHouse();
		}
		else if(brokenHouse != null)
		{
			brokenHouse.SetActive(false);
		}
	}

	/// <summary>
	/// Hides the intact house and the object named by localatTomteHouseName, then shows the cached
	/// broken house; each object is skipped if missing.
	/// </summary>
	private void DisableHouse()
	{
		GameObject tomteHouse = GameObject.Find(KoboldHouseTomteName);
		GameObject tomteHouseGhost = GameObject.Find(localatTomteHouseName);

		if (tomteHouse != null)
			tomteHouse.SetActive(false);
		if (tomteHouseGhost != null)
			tomteHouseGhost.SetActive(false);
		if (brokenHouse != null)
			brokenHouse.SetActive(true);
	}

	private void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)QuestId.BA2_PickMagentaMushroom)
			return;
		DisableHouse();
	}
}
