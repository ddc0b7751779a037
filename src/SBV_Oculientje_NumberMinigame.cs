/*
 * Handles the number minigame for this actor. A dialog ending at any node but the exit node starts
 * the number game through AfterDialogActions. On each DoInit, CheckGameResult waits out the load
 * screen and reads the scene param. A lost game starts the lost dialog. A won game starts the won
 * dialog and calls GiveNumber, which uses DoesPlayerHaveNumber to add a number actor only when
 * none already holds the chosen number.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBV_Oculientje_NumberMinigame : DefaultStoryBehaviour
{
	const string _spawnName = "AfterMinigameSpawn";
	const int _exitNode = 18;

	protected override void DoInit()
	{
		base.DoInit();

		StartCoroutine(CheckGameResult());
	}

	IEnumerator CheckGameResult()
	{
		// Polls once per frame, so the result is read only after loading ends.
		while (MonoSingleton<UIController>.Instance.IsLoadscreenActive)
		{
			yield return null;
		}

		var gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as AnimalCatcherParams;
		// Any other param type or game name ends the coroutine without action.
		if (gameResult != null && gameResult.GameName == GlobalNames.AnimalCatcherNumberGame)
		{
			if (!gameResult.HasWon)
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.VA3_OculientjeMinigameVerloren);
			}
			else
			{
				GiveNumber(gameResult.ChosenNumber);
			}
		}
	}

	bool DoesPlayerHaveNumber(int chosenNumber)
	{
		foreach (var numberActor in GameController.Story.BackPack.GetActorsWithObjectId(ActorId.PincodeNumber))
		{
			// For example, owned numbers 2 and 5 with chosenNumber 5 return true, and an empty
			// backpack returns false.
			if ((int)numberActor.State.GetNumber(PinCodeGeneratorController.NumberIndexProperty) == chosenNumber)
			{
				return true;
			}
		}

		return false;
	}

	void GiveNumber(int chosenNumber)
	{
		GameController.Story.DialogMan.StartDialog(DialogNames.VA3_OculientjeMinigameWon);

		// The won dialog has already started even when the number is owned; only the actor
		// creation is skipped.
		if (!DoesPlayerHaveNumber(chosenNumber))
		{
			var ssr = new StateSaveRequest();

			var actorMan = GameController.Story.ActorMan;
			var newNumberActor = actorMan.FindActorByObjectId(ActorId.PincodeNumber);
			newNumberActor = actorMan.CreateNewActor(newNumberActor);
			newNumberActor.State.SetNumber(PinCodeGeneratorController.NumberIndexProperty, chosenNumber);
			newNumberActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);

			ssr.Execute();
		}
	}

	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		// Node 18 of any dialog leaves without starting the game, and every other node starts it
		// whichever dialog ended.
		if (args.node == _exitNode)
		{
			return;
		}

		var animalCatcherParams = UnityEngine.ScriptableObject.CreateInstance<AnimalCatcherParams>();
		animalCatcherParams.ReportToAPI = false;

		MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AnimalCatcherNumberGame, _spawnName, MonoSingleton<GameController>.Instance.CurrentScene, true, animalCatcherParams);
	}
}
