using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Hands out the lost-animals quest, starts the catcher minigame and, on returning, reacts to its
/// result.
/// </summary>
public class SBQ_Magdel_LostAnimals : StoryBehaviour
{
	static readonly string AfterMinigameSpawn = "AfterMinigameSpawn";

	Animator anim;

	protected override void DoInit()
	{
		// Highlight only until the quest is assigned, so a returning player is not pointed at her
		// again.
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.QA2_FindLostAnimals))
		{
			Actor.Highlighted = true;
		}

		// The coroutine runs on every init, including the one after coming back from the minigame
		// scene.
		StartCoroutine(CheckGameResult());
		anim = GetComponent<Animator>();
	}

	protected override void OnClickInRange()
	{
		// The listener removes itself on the first dialog end, whatever dialog ended.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog(DialogNames.QA2_MagdelGeeftMissieDieren);
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		Actor.Highlighted = false;
		if(args.dialog == DialogNames.QA2_MagdelGeeftMissieDieren)
		{
			GameController.Story.QuestMan.AssignQuest(QuestId.QA2_FindLostAnimals, args.ssr);
			// Now start the game afterwards, because starting the game will change level.
			GameController.Instance.StartGame(GlobalNames.AnimalCatcher, AfterMinigameSpawn, GameController.Instance.CurrentScene, true);
		}
		// Only the win dialog advances the story; the mission dialog leads into the minigame
		// instead.
		if(args.dialog == DialogNames.QA2_MagdelMinigameWon)
		{
			Actor.ForceLoaderCheck();
		}
	}

	IEnumerator CheckGameResult()
	{
		// Waits until all actors have started, so dialogs and quest changes below find their
		// actors ready.
		while (!GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		// A scene param of another type gives null, which is treated like never having played.
		AnimalCatcherParams gameResult = GameController.Instance.GetSceneParam() as AnimalCatcherParams;

		// If the scene param is not the one of the Animal Catcher game, or the game was closed then simply return to start state.
		if (gameResult == null || !gameResult.HasWon)
		{
			// A null result is an ordinary visit, so the fail dialog plays only after a real lost
			// game.
			if(gameResult != null)
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.QA2_MagdelMinigameFail);
			}

			// anim is assigned after the coroutine starts, but the wait above means it is set by
			// the time this runs.
			if (anim != null)
			{
				anim.SetTrigger("SearchingAnimals");
			}
			yield break;
		}

		// Finish the minigame
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		GameController.Story.DialogMan.StartDialog(DialogNames.QA2_MagdelMinigameWon);

		// Add the progress of having found the items.
		StateSaveRequest ssr = new StateSaveRequest();
		GameController.Story.QuestMan.CompleteCondition(QuestId.QA2_FindLostAnimals, QuestConditions.QA2_FindLostAnimals.FoundLostAnimals, ssr);
		// A local save request is needed here because there is no item or dialog request to share.
		ssr.Execute();
	}
}
