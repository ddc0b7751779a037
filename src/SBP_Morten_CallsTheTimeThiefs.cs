using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// After the dialog with Morten, we need to play the cutscene of the arrival of the Time Thiefs.
/// This requires this behaviour.
/// The time thief minigame number two should be started afterwards.
/// </summary>
public class SBP_Morten_CallsTheTimeThiefs : DefaultStoryBehaviour
{
	/// <summary>
	/// Persisted flag so the cutscene plays only once per save, even if the dialog repeats.
	/// </summary>
	private static readonly string PlayedTimeThiefTwoCutsceneState = "hasplayedtimethieftwocutscene";

	/// <summary>
	/// Start the cutscene.
	/// </summary>
	protected override void AfterDialogActions(DialogMessageArgs args)
	{
		if(!Actor.State.GetBool(PlayedTimeThiefTwoCutsceneState))
		{
			// The listener is added only when the cutscene will play, and removed in the handler.
			Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
			var cutsceneParams = new CutscenePanelParams
			{
				AssetBundleName = GlobalNames.PA4cutscene_AttackTimeThiefTwoCutscene
			};
			UIController.StartCutscene(cutsceneParams);
		}

		base.AfterDialogActions(args);
	}

	/// <summary>
	/// The cutscene is finished, start time thief combat.
	/// </summary>
	private void OnCutsceneEnded(string cutscene)
	{
		// Other cutscenes also raise CutsceneEnded, so the name is checked before acting.
		if(cutscene == GlobalNames.PA4cutscene_AttackTimeThiefTwoCutscene)
		{
			Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
			Actor.State.SetBool(PlayedTimeThiefTwoCutsceneState, true);

			// State is saved before the minigame starts so the played flag survives leaving the
			// scene.
			StateSaveRequest.SaveState(Actor.State);

			var timeThiefParams = ScriptableObject.CreateInstance<TT_Params>();
			timeThiefParams.ReportToAPI = false;
			GameController.Instance.StartGame(GlobalNames.TimeThiefBattle2,
												"PlayerTimeThiefMinigameSpawn",
												GameController.Instance.CurrentScene,
												true,
												timeThiefParams);
			// Max's quest assignment on the dialog now lets the loader move Morten on.
			Actor.ForceLoaderCheck();
		}
	}
}
