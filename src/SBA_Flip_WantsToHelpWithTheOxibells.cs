/*
 * Runs the oxibell minigame after the actor's dialog and handles its outcome when the scene is
 * loaded again. After the dialog, it creates a result object and starts the minigame scene,
 * passing the current scene as the one to return to. On init, a coroutine reads that result from
 * the scene parameter, waits for the load screen and the actors, then plays a win or fail dialog.
 * If the fail dialog ends on the retry node, the game restarts. If the win dialog ends, the quest
 * condition is completed and five oxibells go into the backpack.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Flip_WantsToHelpWithTheOxibells : DefaultStoryBehaviour
{
	public static readonly int AmountOfOxibells = 5;
	/// <summary>
	/// Only a fail dialog ending on this node restarts the minigame; other endings do nothing.
	/// </summary>
	private const int failDialogRetryNode = 4;

	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		StartMinigame();
	}

	private void StartMinigame ()
	{
		OxiBellResult oxiBellResult = ScriptableObject.CreateInstance<OxiBellResult>();
		oxiBellResult.ReportToAPI = false;
		oxiBellResult.PointInGame = OxiBellsPointInGame.Story1;
		MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieOxiBells, "AfterOxibellsSpawn", MonoSingleton<GameController>.Instance.CurrentScene, true, oxiBellResult);
	}

	private void OnDisable()
	{
		// Removes the post-minigame listener that CheckGameResult adds, so the handler does not
		// outlive the enabled component.
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
	}

	protected override void DoInit()
	{
		base.DoInit();
		StartCoroutine(CheckGameResult());
	}

	IEnumerator CheckGameResult ()
	{
		// Null unless the scene parameter is an OxiBellResult, and in that case the coroutine does
		// nothing.
		OxiBellResult gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as OxiBellResult;
		if (gameResult != null)
		{
			// Polls every frame so the result dialog cannot start behind the load screen or before
			// the actors are running.
			while (MonoSingleton<UIController>.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
				yield return null;
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
			if (gameResult.HasWon)
			{
				Actor.Highlighted = false;
				GameController.Story.DialogMan.StartDialog(DialogNames.AA2_FlipFlopGetOxibellsSucceed);
			}
			else
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.AA2_FlipFlopGetOxibellsFail);
			}
		}
	}

	private void OnDialogFinishedPostMinigame (DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA2_FlipFlopGetOxibellsFail && args.node == failDialogRetryNode)
			StartMinigame();
		else if (args.dialog == DialogNames.AA2_FlipFlopGetOxibellsSucceed)
			GiveOxibells(args.ssr);
	}

	private void GiveOxibells(StateSaveRequest ssr)
	{
		GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_FindOxibells, QuestConditions.AA2_FindOxibells.FoundOxibells, ssr);
		
		ActorManager actorMan = GameController.Story.ActorMan;
		Actor liquidOxibell = actorMan.FindActorByObjectId((int)ActorId.Oxibel);

		for (int i = 0; i < AmountOfOxibells; i++)
		{
			// Each of the five iterations clones the Oxibel template actor, so the backpack gets
			// separate items rather than one shared actor.
			Actor inWorldActorClone = actorMan.CreateNewActor(liquidOxibell);
			inWorldActorClone.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
		}
		
		// The loader check is deferred until the save request runs its callbacks, after the
		// condition and items have been passed to it.
		ssr.AddCallback(result => Actor.ForceLoaderCheck());
	}
}
