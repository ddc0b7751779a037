/*
 * Fires once when the player enters or stays in this trigger. In act 2 it plays the act 2 cutscene
 * and waits for it to end, then marks act 2 finished, saves and teleports the player. In other
 * acts it teleports the player directly by loading the configured scene at the configured spawn
 * point. The cutscene-end listener is added in PlayCutscene and removed in OnDisable.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class JangwaShrineDoorTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		this.Trigger(other);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, new Callback<string>(this.OnCutSceneEnded));
	}

	private void Trigger(Collider other)
	{
		// OnTriggerStay calls this on every physics step, so the flag keeps the effect to one run.
		if (this.triggered || other.gameObject != MonoSingleton<GameController>.Instance.Player)
		{
			return;
		}
		this.triggered = true;
		// Cached here because TeleportPlayer, which may run later from the cutscene callback,
		// needs it.
		this.playerController = MonoSingleton<GameController>.Instance.PlayerController;
		if (GameController.Story.CurrentAct == 2)
		{
			this.PlayCutscene();
		}
		else
		{
			this.TeleportPlayer();
		}
	}

	private void PlayCutscene()
	{
		Messenger.AddListener<string>(Messages.CutsceneEnded, new Callback<string>(this.OnCutSceneEnded));
		UIController.StartCutscene(new CutscenePanelParams
		{
			AssetBundleName = GlobalNames.PA2CutsceneAct2
		}, null);
	}

	private void OnCutSceneEnded(string cutscene)
	{
		// CutsceneEnded fires for any cutscene, so only the act 2 one continues.
		if (cutscene == GlobalNames.PA2CutsceneAct2)
		{
			StateSaveRequest stateSaveRequest = new StateSaveRequest();
			GameController.Story.SetActFinished(2, stateSaveRequest);
			Actions.PressedButtonAction("planetapie2");
			// The request is passed to SetActFinished and executed only after the button action,
			// so one save follows both steps.
			stateSaveRequest.Execute();
			this.TeleportPlayer();
		}
	}

	private void TeleportPlayer()
	{
		this.playerController.SetState(1, null);
		MonoSingleton<GameController>.Instance.LoadScene(this.scene, this.targetSpawnPoint);
	}

	private void OnTriggerStay(Collider other)
	{
		this.Trigger(other);
	}

	public string scene;

	public string targetSpawnPoint;

	private bool triggered;

	private PlayerController playerController;
}
