/*
 * Shows Memo on the diving board with a highlighted time-lock-done dialog until that dialog is
 * finished. Afterwards Memo stands next to the diving board with no behaviour. The loader hands
 * over to the act 3 loader at act 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Memo_DecidedNotToSwim_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// The behaviour's reinitialize after the dialog lets this read false and switch to the
			// inactive branch.
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_MemoTimelock_done);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Memo_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct >= 3;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		// Both branches share the scene but differ in spawn point and behaviour.
		if (this.ActiveInStory)
		{
			this.Actor.State.SpawnPoint = "MemoDivingBoardIdleSpawn";
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_MemoTimelock_done;
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			this.Actor.State.CurrentBehaviour = "SBA_Memo_DecidedNotToSwim";
		}
		else
		{
			// Only this branch moves the spawn point, to the spot beside the diving board.
			this.Actor.State.SpawnPoint = "MemoNextToDivingboardIdleSpawn";
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
