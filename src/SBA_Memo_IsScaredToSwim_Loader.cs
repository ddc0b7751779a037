/*
 * Places Memo on the diving board with the time-lock-active dialog and the scared-to-swim
 * behaviour. The loader advances to the decided-not-to-swim loader only when the time lock and two
 * quest assignments all hold.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Memo_IsScaredToSwim_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Memo_DecidedNotToSwim_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// All three must hold, so a passed time lock alone does not advance while the Hydira
			// port or aquamarines quest is unassigned.
			return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA2_MemoDecidingToSwim) && StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_StopHydiraPortAquas) && StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_FindAquamarines);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		this.Actor.State.SpawnPoint = "MemoDivingBoardIdleSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_MemoTimelock_active;
		// Highlighted only until the dialog has been finished once; later visits keep the click
		// dialog without the highlight.
		defaultStoryBehaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_MemoTimelock_active);
		defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		this.Actor.State.CurrentBehaviour = "SBA_Memo_IsScaredToSwim";
	}
}
