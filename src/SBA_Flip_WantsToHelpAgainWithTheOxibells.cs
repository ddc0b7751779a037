/*
 * Runs Flip's second oxibell minigame. After his dialog it starts the minigame scene, returning to
 * the current scene. When the behaviour initializes with that result as scene parameter, it plays
 * a success or fail dialog. A fail dialog ending at the retry node restarts the game, and success
 * adds oxibells.
 */
using System.Collections.Generic;
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Flip_WantsToHelpAgainWithTheOxibells : DefaultStoryBehaviour
{
	public static readonly int AmountOfOxibells = 5;
	/// <summary>
	/// Only a fail dialog ending at this node restarts the minigame.
	/// </summary>
	private const int failDialogRetryNode = 3;

	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		StartMinigame();
	}

	private void StartMinigame()
	{
		OxiBellResult oxiBellResult = ScriptableObject.CreateInstance<OxiBellResult>();
		// The result is created fresh on each start.
		oxiBellResult.ReportToAPI = false;
		oxiBellResult.PointInGame = OxiBellsPointInGame.Story2;
		GameController.Instance.StartGame(GlobalNames.AquarieOxiBells, "AfterOxibellsSpawn", GameController.Instance.CurrentScene, true, oxiBellResult);
	}

	void OnDisable()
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
		// A null parameter, or one that is not an OxiBellResult, means the scene was not entered
		// from the minigame, and nothing happens.
		OxiBellResult gameResult = GameController.Instance.GetSceneParam() as OxiBellResult;
		if (gameResult != null)
		{

			// Waiting for the loadscreen to close and the actors to start keeps the result dialog
			// from starting too early.
			while (UIController.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
			{
				yield return null;
			}

			//show result dialog
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
			if (gameResult.HasWon)
			{
				Actor.Highlighted = false;
				GameController.Story.DialogMan.StartDialog(DialogNames.AA4_FlipFlopOxibellsTwo_Succeed);
			}
			else
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.AA4_FlipFlopOxibellsTwo_Fail);
			}
		}
	}

	void OnDialogFinishedPostMinigame(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA4_FlipFlopOxibellsTwo_Fail && args.node == failDialogRetryNode)
		{
			StartMinigame();
		}
		else if (args.dialog == DialogNames.AA4_FlipFlopOxibellsTwo_Succeed)
		{
			GiveOxibells(args.ssr);
		}
	}

	private void GiveOxibells(StateSaveRequest ssr)
	{
		ActorManager actorMan = GameController.Story.ActorMan;
		Actor oxibellProp = actorMan.FindActorByObjectId((int)ActorId.Oxibel);
		// This loop adds AmountOfOxibells (5) copies, the same count Balthasar's loader removes.
		for (int i = 0; i < AmountOfOxibells; i++)
		{
			Actor playerPickItem = actorMan.CreateNewActor(oxibellProp);
			playerPickItem.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
		}

		// The finished success dialog makes the loader's ActiveInStory false.
		Actor.ForceLoaderCheck();
	}
}
