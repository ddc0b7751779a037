/*
 * Acts on the end of the gatekeeper's dialog. One node starts the AA3_WaitForRiverFlow time lock.
 * Another plays the act 3 cutscene, which has AquarieIceWorld as its next scene. When the
 * CutsceneEnded message names that cutscene, act 3 is marked finished and saved.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Antwan_GatekeeperAct3 : DefaultStoryBehaviour
{
	private const int _startTimeLockNode = 9;

	private const int _timeLockPassedNode = 25;

	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		base.AfterDialogActions(args);
		// Only these two nodes do anything here. Any other node runs just the base actions.
		if (args.node == _startTimeLockNode)
		{
			MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.AA3_WaitForRiverFlow);
		}
		else if (args.node == _timeLockPassedNode)
		{
			EndAct3();
		}
	}

	private void EndAct3()
	{
		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutSceneEnded);
		// No end callback is passed. The end is caught by the CutsceneEnded listener, which
		// filters by the bundle name.
		CutscenePanelParams cutscenePanelParams = new CutscenePanelParams
		{
			AssetBundleName = GlobalNames.AA3CutsceneAct3,
			NextScene = GlobalNames.AquarieIceWorld,
			SpawnPoint = "gamestarter"
		};
		UIController.StartCutscene(cutscenePanelParams, null);
	}

	private void OnCutSceneEnded(string cutscene)
	{
		if (cutscene == GlobalNames.AA3CutsceneAct3)
		{
			StateSaveRequest stateSaveRequest = new StateSaveRequest();
			GameController.Story.SetActFinished(3, stateSaveRequest);
			Actions.PressedButtonAction("aquarie3");
			stateSaveRequest.Execute();
		}
	}
}
