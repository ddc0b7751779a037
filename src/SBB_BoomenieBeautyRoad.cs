/*
 * Opens the road gate right away after act 3. In act 3 or earlier it waits for the act 3 cutscene
 * to end before opening it.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_BoomenieBeautyRoad : MonoBehaviour
{
	void Start()
	{
		if (GameController.Story.CurrentAct > 3)
		{
			SetBockade(false);
		}
		if (GameController.Story.CurrentAct <= 3)
		{
			Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
		}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
	}

	private static void SetBockade(bool enabled)
	{
		var gateMaster = GameObject.Find("GateMaster");
		gateMaster.FindChild("GateClosed").SetActive(enabled);
		gateMaster.FindChild("GateOpen").SetActive(!enabled);
	}

	private void OnCutsceneEnded(string cutscene)
	{
		// Other cutscenes are ignored. The listener is removed on the first match, so the gate
		// opens once.
		if (cutscene != GlobalNames.BoomenieAct3CutsceneName) return;
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
		SetBockade(false);
	}
}
