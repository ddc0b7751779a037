/*
 * After the actor's dialog, runs the reversed rain dance minigame as a story game. When the scene
 * is initialised with a result, it plays a success or fail dialog. Success completes the
 * LearnedDance condition, and the end of the success dialog teleports. Reaching the retry node of
 * the fail dialog starts the minigame again. DoInit starts the result check, which subscribes to
 * dialog ends; OnDisable removes that subscription.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Speurneus_WantsToTeachTheRaindance : DefaultStoryBehaviour
{
	/// <summary>
	/// Node of the fail dialog that triggers a retry. Other nodes of that dialog do nothing.
	/// </summary>
	private const int failDialogRetryNode = 5;

	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		StartMinigame();
	}

	private void StartMinigame()
	{
		RaindanceParams raindanceParams = ScriptableObject.CreateInstance<RaindanceParams>();
		raindanceParams.ReportToAPI = false;
		raindanceParams.IsStory = true;
		MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieReversedRainDance, "AfterRainDanceSpawn", MonoSingleton<GameController>.Instance.CurrentScene, true, raindanceParams);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
	}

	protected override void DoInit()
	{
		base.DoInit();
		StartCoroutine(CheckGameResult());
	}

	private IEnumerator CheckGameResult()
	{
		// If the scene parameter isn't a RaindanceParams, including null, the coroutine ends at
		// once.
		RaindanceParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as RaindanceParams;
		if (gameResult != null)
		{
			// Polls each frame until the load screen is down and the actor manager reports its
			// actors started, before any dialog starts.
			while (MonoSingleton<UIController>.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
			{
				yield return null;
			}
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
			if (gameResult.HasWon)
			{
				Actor.Highlighted = false;
				GameController.Story.DialogMan.StartDialog(DialogNames.AA2_SpeurneusRainDanceSucceed);
				StateSaveRequest stateSaveRequest = new StateSaveRequest();
				GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_LearnReversedRainDance, QuestConditions.AA2_ReversedRainDance.LearnedDance, stateSaveRequest);
				stateSaveRequest.Execute();
			}
			else
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.AA2_SpeurneusRainDanceFail);
			}
		}
	}

	/// <summary>
	/// Each retry re-enters the minigame, so a player can fail any number of times.
	/// </summary>
	private void OnDialogFinishedPostMinigame(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA2_SpeurneusRainDanceSucceed)
		{
			InitiateTeleport();
		}
		else if (args.dialog == DialogNames.AA2_SpeurneusRainDanceFail && args.node == failDialogRetryNode)
		{
			StartMinigame();
		}
	}
}
