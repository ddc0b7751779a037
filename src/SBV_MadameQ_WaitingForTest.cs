/*
 * Madame Q's behaviour starts the FlamingFireProof minigame from a branch of her mission dialog
 * and handles its result when the scene loads again. The minigame returns to the current scene at
 * AfterMiniGameSpawnFireTest, and its params are not reported to the API. On init a coroutine
 * waits until all actors are started, then reads the scene param. A won result completes
 * WonFireTest, and after the save the won dialog starts and the loader is rechecked.
 */
using UnityEngine;

using Lornevel;
using Lornevel.Story;
using System.Collections;

public class SBV_MadameQ_WaitingForTest : DefaultStoryBehaviour
{
	// The after spawn
	static readonly string AfterMinigameSpawn = "AfterMiniGameSpawnFireTest";
	
	//Init
	protected override void DoInit()
	{
		base.DoInit();
		StartCoroutine(CheckGameResult());
	}
	
	//AfterDialog
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.VA4_MadameGeeftMissieBewijzen2)
		{
			// Only when the dialog ends at node 7 or 3; other endings start nothing.
			if (args.node == 7 || args.node == 3)
			{
				StraatjeParams vp = StraatjeParams.CreateInstance<StraatjeParams>();
				vp.ReportToAPI = false;
				GameController.Instance.StartGame(GlobalNames.FlamingFireProof, AfterMinigameSpawn, GameController.Instance.CurrentScene, true, vp);
				
			}
		}
	}
	
	//Check work
	IEnumerator CheckGameResult()
	{
		// Polls once per frame until the actor manager reports actors started.
		while(!GameController.Story.ActorMan.AreActorsStarted) 
			yield return null;
		StraatjeParams gameResult = GameController.Instance.GetSceneParam() as StraatjeParams;
		
		// The param is null when it is not StraatjeParams, e.g. when the scene was entered without
		// the minigame, and nothing happens then.
		if (gameResult != null && gameResult.HasWon)
		{
			StateSaveRequest save = new StateSaveRequest();
			GameController.Story.QuestMan.CompleteCondition(QuestId.VA4_WinFireTest, QuestConditions.VA4_WinFireTest.WonFireTest, save);
			// A new save request holds only this condition; dialog and loader check wait until it
			// has executed.
			save.Execute(delegate(StateSaveRequest result) 
			{ 
				GameController.Story.DialogMan.StartDialog(DialogNames.VA4_MQMinigameWon);
				Actor.ForceLoaderCheck();
			});
		}
	}
}
