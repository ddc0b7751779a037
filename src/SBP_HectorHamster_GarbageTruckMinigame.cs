/*
 * Handles both ends of the minigame round trip. On init it waits for loading to end and for actors
 * to start, then reads the scene parameter left by the minigame and plays a win or fail dialog,
 * completing the quest condition on a win. A click starts the quest dialog, and ending it at node
 * 31 launches the hard garbage sort game. _busy blocks clicks while a result is being checked or a
 * dialog is pending.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_HectorHamster_GarbageTruckMinigame : StoryBehaviour
{
	private bool _busy;

	protected override void DoInit()
	{
		Actor.Highlighted = true;
		StartCoroutine(CheckGameResult());
	}

	private IEnumerator CheckGameResult()
	{
		_busy = true;
		while(MonoSingleton<UIController>.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		// The cast gives null when the scene parameter is not a minigame result, such as on a
		// normal scene load, and then no dialog plays.
		SnotSorterParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as SnotSorterParams;
		if (gameResult != null)
		{
			if (gameResult.HasWon)
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.PA3_HectorGarbageTruck_Succeed);
				StateSaveRequest ssr = new StateSaveRequest();
				GameController.Story.QuestMan.CompleteCondition(QuestId.PA3_GarbageTruck, QuestConditions.PA3_GarbageTruck.WonGarbageTruckGame, ssr);
				ssr.Execute();
				Actor.ForceLoaderCheck();
			}
			else
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.PA3_HectorGarbageTruck_Fail);
			}
		}
		_busy = false;
	}

	protected override void OnClickInRange()
	{
		if (!_busy)
		{
			_busy = true;
			// The listener is removed only when this particular dialog ends.
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
			GameController.Story.DialogMan.StartDialog(DialogNames.PA3_HectorGivesQuestGarbageTruck);
		}
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.PA3_HectorGivesQuestGarbageTruck)
		{
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
			// At node 31 _busy stays true while the game launches; any other end node clears it so
			// the actor can be clicked again.
			if (args.node == 31)
			{
				SnotSorterParams sp = ScriptableObject.CreateInstance<SnotSorterParams>();
				sp.Difficulty = SnotSorterDifficulty.Hard;
				sp.ReportToAPI = false;
				MonoSingleton<GameController>.Instance.StartGame(
					GlobalNames.GarbageSortGame,
					SBP_HectorHamster_GivesQuestGarbageTruck.playerMinigameGarbageTruckSpawn,
					GlobalNames.PlanetapieJangwa,
					true,
					sp);	
			}
			else
			{
				_busy = false;
			}
		}
	}
}
