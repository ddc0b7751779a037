/*
 * Loader for Speurneus at the PIN code. It is active once BA4_BringBackLostBooks is completed and
 * puts him in the spybond ruin with the PinCode behaviour. It becomes ready once the ruin's
 * "statuerevealed" flag is set, then hands over to the act 4 gatekeeper loader.
 */
using Lornevel.Story;

public class SBB_Speurneus_PinCode_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory {
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA4_BringBackLostBooks); }
	}

	public override bool IsReadyForNextBehaviour {
		get { return GameController.Story.SceneStateMan.GetSceneState (GlobalNames.BoomenieSpybondRuinSceneName).GetBool ("statuerevealed"); }
	}

	public override void SetActiveStoryState ()
	{
		// Scene and spawn are cleared and saved first, so while the quest is still open the saved
		// state places him nowhere; the values set further down are not saved by this method.
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		StateSaveRequest.SaveState (Actor.State);

		if (!ActiveInStory) {
			return;
		}

		Actor.State.CurrentScene = GlobalNames.BoomenieSpybondRuinSceneName;
		Actor.State.CurrentBehaviour = "SBB_Speurneus_PinCode";
		// After the PIN dialog he spawns at the code spot with no dialog; before it, he spawns at
		// the PIN spot with the PIN dialog.
		if (GameController.Story.DialogMan.IsDialogFinished (DialogNames.BA4_SpeurneusPINCode))
		{
			Actor.State.CurrentDialog = string.Empty;
			Actor.State.SpawnPoint = "SpeurneusEntersCode";
		}
		else
		{
			Actor.State.CurrentDialog = DialogNames.BA4_SpeurneusPINCode;
			Actor.State.SpawnPoint = "SpeurneusPIN";
		}
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = "SBB_Speurneus_GateKeeperAct4_Loader";
		StateSaveRequest.SaveState (Actor.State);
	}
}
